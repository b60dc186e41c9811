/*
 * Wraps a native ribbon group as a dual COM interface. Delete is dispatched as 70100, and
 * GroupControls returns the group's Controls collection through 70101.
 */
namespace Elnerex.DalnoRix.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("32347DEA-11C0-4086-9EDB-94939B175142"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IRibbonGroup
    {
        [DispId(70100), MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();

        [DispId(70101)]
        Controls GroupControls { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
