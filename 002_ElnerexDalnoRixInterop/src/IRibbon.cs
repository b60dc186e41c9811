/*
 * Declares a dual COM interface that binds to a native ribbon object by its GUID. ContainsCommand
 * asks whether a given Command is on the ribbon, and the Tabs property returns its RibbonTabs
 * collection.
 */
namespace Elnerex.DalnoRix.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("D0EE3FDD-3F7F-4D60-A68C-B5563F7006B9"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IRibbon
    {
        [DispId(70100), MethodImpl(MethodImplOptions.InternalCall)]
        bool ContainsCommand([In, MarshalAs(UnmanagedType.Interface)] Command pCommand);

        [DispId(70101)]
        RibbonTabs Tabs { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
