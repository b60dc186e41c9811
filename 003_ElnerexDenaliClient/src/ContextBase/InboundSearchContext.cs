/*
 * Walks search results one workspace at a time: SetSpaceId picks that workspace's list of (Guid,
 * name) pairs, NextDocument moves a cursor through it, and GetDocumentId and GetDocumentName read
 * the current pair. SetSpaceId must be called first, because the current list is null until then.
 */
namespace Elnerex.Denali.Client.ContextBase
{
    using System;
    using System.Collections.Generic;
    using Elnerex.Denali.Client.ChannelBase;

    public class InboundSearchContext : InboundContext
    {
        private Dictionary<int, List<KeyValuePair<Guid, string>>> _allSearchedDocuments;
        private List<KeyValuePair<Guid, string>> _searchedDocuments;
        /// <summary>
        /// Starts at -1, before the first entry, so both getters return empty until NextDocument is
        /// called.
        /// </summary>
        private int _nextDocumentIndex = -1;

        public InboundSearchContext(Dictionary<int, List<KeyValuePair<Guid, string>>> searchedDocuments)
            : base((TransformationChannel)null, new ChannelMode[] { ChannelMode.Open })
        {
            _allSearchedDocuments = searchedDocuments;
        }

        public string GetDocumentId()
        {
            if (_nextDocumentIndex >= 0 && _nextDocumentIndex < _searchedDocuments.Count && _searchedDocuments.Count > 0)
            {
                // The Guid's 16 bytes encode to a 24-character Base64 string.
                return Convert.ToBase64String(_searchedDocuments[_nextDocumentIndex].Key.ToByteArray());
            }

            return string.Empty;
        }

        public string GetDocumentName()
        {
            if (_nextDocumentIndex >= 0 && _nextDocumentIndex < _searchedDocuments.Count && _searchedDocuments.Count > 0)
            {
                return _searchedDocuments[_nextDocumentIndex].Value;
            }

            return string.Empty;
        }

        public bool NextDocument()
        {
            // With two entries, successive calls return true, true, false; further calls keep
            // incrementing, and the getters then return empty.
            return ++_nextDocumentIndex < _searchedDocuments.Count;
        }

        public bool SetSpaceId(int spaceId)
        {
            // Throws KeyNotFoundException for a workspace with no entry; otherwise always returns
            // true. The position is reset, so a new workspace starts before its first entry.
            _searchedDocuments = _allSearchedDocuments[spaceId];
            _nextDocumentIndex = -1;
            return true;
        }
    }
}
