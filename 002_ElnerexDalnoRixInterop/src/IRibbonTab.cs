/*
 * Wraps a native ribbon tab as a dual COM interface. Delete is dispatched as 70100, and Groups
 * returns the tab's RibbonGroups collection, which is how callers reach the groups from a tab.
 */
namespace Elnerex.DalnoRix.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("D1B798E6-A3A1-41A3-BC35-155F6C9E65DA"), ComImport]
    public interface IRibbonTab
    {
        [DispId(70100), MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();

        [DispId(70101)]
        RibbonGroups Groups { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
