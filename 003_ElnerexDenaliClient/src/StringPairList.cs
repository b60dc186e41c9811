/*
 * Ordered list of string key/value pairs for COM callers, with keys and values read separately by
 * index. Keys need not be unique and stay in insertion order, so this is not a lookup table.
 */
namespace Elnerex.Denali.Client
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    [Guid("E1A521BF-0016-469F-8B51-F5C2BC438E6F"), ClassInterface(ClassInterfaceType.None)]
    public class StringPairList : IStringPairList
    {
        private List<KeyValuePair<string, string>> _pairs;

        public StringPairList()
        {
            this._pairs = new List<KeyValuePair<string, string>>();
        }

        public StringPairList(KeyValuePair<string, string>[] pairs)
        {
            // Copies the array's pairs; a null array makes the List constructor throw.
            this._pairs = new List<KeyValuePair<string, string>>(pairs);
        }

        public void Add(string key, string value)
        {
            this._pairs.Add(new KeyValuePair<string, string>(key, value));
        }

        public KeyValuePair<string, string>[] GetArray()
        {
            return this._pairs.ToArray();
        }

        public int GetCount()
        {
            return this._pairs.Count;
        }

        public string GetKeyAt(int index)
        {
            // Both indexed getters return null past the end, the same value a stored null key or
            // value gives.
            if (index < this._pairs.Count)
            {
                return this._pairs[index].Key;
            }
            return null;
        }

        public string GetValueAt(int index)
        {
            if (index < this._pairs.Count)
            {
                return this._pairs[index].Value;
            }
            return null;
        }
    }
}
