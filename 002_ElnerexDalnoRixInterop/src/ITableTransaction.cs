/*
 * Declares a dual COM interface for a table transaction. It adds Start and Commit to the members
 * of ICallbackBase, which sit ahead of them in the vtable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop;

[ComImport]
[Guid("7D1F40BE-6958-4D1A-A5DD-3D08D3913FBE")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
public interface ITableTransaction : ICallbackBase
{
    [DispId(3101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Commit();

    [DispId(100)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Start();
}
