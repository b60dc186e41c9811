/*
 * Declares the delegate that handlers of the connection-state event must match, with the same
 * parameters and marshaling as the event interface method.
 */
namespace Elnerex.DalnoRix.Interop;

using System.Runtime.InteropServices;

[ComVisible(false)]
public delegate void IDesktopServerManagerEvents_ConnectionStateChangedEventHandler([In] bool connected, [MarshalAs(UnmanagedType.BStr)][In] string RefreshToken, [MarshalAs(UnmanagedType.BStr)][In] string IdToken);
