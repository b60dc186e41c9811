/*
 * Append-only collection of root identifications whose contents leave only as a snapshot array
 * from GetArray; it offers no count or indexed access.
 */
namespace Elnerex.Denali.Client
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("E1A521BF-000C-469F-8B51-F5C2BC438E6F")]
    public class RootIdentificationList : IRootIdentificationList
    {
        private List<IRootIdentification> _rootIds = new List<IRootIdentification>();

        public void Add(IRootIdentification rootId)
        {
            this._rootIds.Add(rootId);
        }

        public IRootIdentification[] GetArray()
        {
            return this._rootIds.ToArray();
        }
    }
}
