/*
 * Declares a pure dispatch interface, so its five members are invoked only through
 * IDispatch::Invoke by DispId, and their declaration order does not matter. Every member returns
 * void, so values flow back to the caller only through the ref parameters, such as pSucceeded, the
 * icon path or the mode flag.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [Guid ("594F3A52-7873-4D98-BB66-85E01339B62A")]
  [InterfaceType (ComInterfaceType.InterfaceIsIDispatch)]
  [TypeLibType (TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IImportFilterEvents
  {
    [DispId (1)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Import ([In] [MarshalAs (UnmanagedType.BStr)] string pFileName, ref bool pSucceeded);

    /// <summary>
    /// FHidden keeps this member and the next two out of type-library browsers, but they remain
    /// callable by DispId.
    /// </summary>
    [DispId (2)]
    [TypeLibFunc (TypeLibFuncFlags.FHidden)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void GetIcon ([MarshalAs (UnmanagedType.BStr)] ref string ppPathToIcon);

    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId (3)]
    [TypeLibFunc (TypeLibFuncFlags.FHidden)]
    void HasTopicOptionsMode (ref bool pHasTopicOptionsMode);

    [TypeLibFunc (TypeLibFuncFlags.FHidden)]
    [DispId (4)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void InvokeTopicOptionsMode ();

    [DispId (200001)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void ImportToFile ([In] [MarshalAs (UnmanagedType.BStr)] string pSrcFilename, [In] [MarshalAs (UnmanagedType.BStr)] string pDstFilename, ref bool pSucceeded);
  }
}
