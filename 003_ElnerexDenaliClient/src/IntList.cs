/*
 * Growable list of integers for COM callers, with add, count, indexed read and array export.
 */
namespace Elnerex.Denali.Client
{
    using Elnerex.Denali.Client.ChannelBase;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    [ClassInterface(ClassInterfaceType.None), Guid("E1A521BF-000F-469F-8B51-F5C2BC438E6F")]
    public class IntList : IIntList
    {
        private List<int> _ints;

        public IntList()
        {
            this._ints = new List<int>();
        }

        public IntList(IEnumerable<int> ints)
        {
            this._ints = new List<int>(ints);
        }

        public void Add(int number)
        {
            this._ints.Add(number);
        }

        public int[] GetArray()
        {
            // ToArray returns a new array, so changing it leaves the list as is.
            return this._ints.ToArray();
        }

        public int GetAt(int index)
        {
            if (index < this._ints.Count)
            {
                return this._ints[index];
            }
            // Past the end the invalid channel handle's number is returned as a sentinel, so a
            // stored value equal to it can't be told apart from a miss.
            return ChannelHandle.InvalidHandle.GetHandle;
        }

        public int GetCount()
        {
            return this._ints.Count;
        }
    }
}
