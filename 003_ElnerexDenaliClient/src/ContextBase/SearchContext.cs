using System;
using System.Xml.XPath;
using System.Collections.Generic;

using Elnerex.Denali.Client.ChannelBase;

namespace Elnerex.Denali.Client.ContextBase
{
    /// <summary>
    /// A document cursor for one space. SetSpaceId must be called before any other member, because
    /// _searchedDocuments starts null. An unknown spaceId throws KeyNotFoundException from the
    /// dictionary indexer.
    /// </summary>
    public class SearchContext : InboundContext
    {
        /// <summary>
        /// -1 means the cursor is before the first document, so NextDocument must succeed before
        /// any entry is read.
        /// </summary>
        private int _nextDocumentIndex = -1;
        private
            List<KeyValuePair<Guid, string>> _searchedDocuments;
        private
            Dictionary<int, List<KeyValuePair<Guid, string>>> _allSearchedDocuments;

        /// <summary>
        /// Initializes a new instance of the SearchContext class.
        /// </summary>
        public SearchContext(Dictionary<int, List<KeyValuePair<Guid, string>>> searchedDocuments)
            : base(null, new ChannelMode[] { ChannelMode.Open })
        {
            this._allSearchedDocuments = searchedDocuments;
        }

		/// <summary>
		/// Gets the (string) Document Guid of Current Node
		/// </summary>
		public string GetDocumentId()
		{
			if (this._nextDocumentIndex < this._searchedDocuments.Count && this._searchedDocuments.Count > 0)
			{
                // 16 Guid bytes in Base64 give 24 characters.
                return Convert.ToBase64String(_searchedDocuments[_nextDocumentIndex].Key.ToByteArray());
			}
			return string.Empty;
		}

		public string GetDocumentName()
		{
			if (this._nextDocumentIndex < this._searchedDocuments.Count && this._searchedDocuments.Count > 0)
			{
			    return _searchedDocuments[_nextDocumentIndex].Value;
			}
			return string.Empty;
		}

		/// <summary>
		/// Moves the cursor to the next Document Node
		/// </summary>
		/// <returns>True - cursor on a Document Node Position</returns>
		public bool NextDocument()
		{
			// The index keeps growing past the end and stays out of range until SetSpaceId rewinds
			// it.
			return ++this._nextDocumentIndex < this._searchedDocuments.Count;
		}

        /// <summary>
        /// Sets the current set of searched documents to the provided collection of searchedDocuments for spaceId
        /// </summary>
        /// <returns>True - valid ID</returns>
        public bool SetSpaceId(int spaceId)
        {
            // Swaps in the space's list and rewinds the cursor. Always returns true.
            this._searchedDocuments = this._allSearchedDocuments[spaceId];
            this._nextDocumentIndex = -1;
            return true;
        }
    }
}
