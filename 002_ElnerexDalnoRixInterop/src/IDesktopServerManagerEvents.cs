/*
 * Declares an IDispatch-only event interface whose single callback reports a connection flag
 * together with two token strings.
 */
namespace Elnerex.DalnoRix.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Being IDispatch-only, calls arrive through Invoke by DispId 200001, so the DispId, not member
/// order, must match the native side.
/// </summary>
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
[Guid("AF5DA8D8-51DF-4982-BA10-CC29BD3E9B71")]
public interface IDesktopServerManagerEvents
{
    [DispId(200001)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void ConnectionStateChanged([In] bool connected, [MarshalAs(UnmanagedType.BStr)][In] string RefreshToken, [MarshalAs(UnmanagedType.BStr)][In] string IdToken);
}
