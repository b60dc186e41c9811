/*
 * Growable list of strings with add, count, indexed read and array export;
 * DenaliApplication.SetLogSettings reads category lists through GetArray.
 */
namespace Elnerex.Denali.Client
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    [ClassInterface(ClassInterfaceType.None), Guid("E1A521BF-0012-469F-8B51-F5C2BC438E6F")]
    public class StringList : IStringList
    {
        private List<string> _strings;

        public StringList()
        {
            this._strings = new List<string>();
        }

        public StringList(IEnumerable<string> strs)
        {
            this._strings = new List<string>(strs);
        }

        public void Add(string str)
        {
            this._strings.Add(str);
        }

        public string[] GetArray()
        {
            // Returns a copy, so a caller such as SetLogSettings that keeps the array is not
            // affected by later Adds.
            return this._strings.ToArray();
        }

        public string GetAt(int index)
        {
            // Past the end gives null, which matches a stored null, so GetCount is the reliable
            // bound.
            if (index < this._strings.Count)
            {
                return this._strings[index];
            }
            return null;
        }

        public int GetCount()
        {
            return this._strings.Count;
        }
    }
}
