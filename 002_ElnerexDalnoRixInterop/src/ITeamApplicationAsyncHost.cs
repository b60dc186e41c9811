/*
 * Declares a dual COM interface with one member, Completed, which receives an AsyncCallbackResult
 * as a COM interface pointer when the host is called back.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop;

[ComImport]
[Guid("256FD96B-9A6B-492C-8025-47CFB1217C41")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
public interface ITeamApplicationAsyncHost
{
    [DispId(100)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Completed([In][MarshalAs(UnmanagedType.Interface)] AsyncCallbackResult pCallbackResult);
}
