/*
 * Declares a dual COM interface with three void methods that share one parameter shape: an
 * ITeamApplicationAsyncHost interface pointer and a ClientState object. Nothing is returned, so
 * apart from a failing HRESULT raised as an exception, no outcome comes back through these calls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [Guid ("0E109C22-2820-4863-A876-BC93C862CD1C")]
  [InterfaceType (ComInterfaceType.InterfaceIsDual)]
  [TypeLibType (TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface ILockableDocument
  {
    /// <summary>
    /// UnmanagedType.Struct sends ClientState as a VARIANT, so any object can be passed, and null
    /// goes as an empty VARIANT.
    /// </summary>
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId (100)]
    void BreakLock ([In] [MarshalAs (UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [In] [MarshalAs (UnmanagedType.Struct)] object ClientState);

    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId (101)]
    void LockDocument ([In] [MarshalAs (UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [In] [MarshalAs (UnmanagedType.Struct)] object ClientState);

    [DispId (102)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void UnlockDocument ([In] [MarshalAs (UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [In] [MarshalAs (UnmanagedType.Struct)] object ClientState);
  }
}
