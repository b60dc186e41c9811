/*
 * Declares a dual COM interface with four runtime-implemented members: a parameterless Delete, a
 * pair that takes a namespace URI as a BSTR, and SaveIcon, which takes a path and an
 * MmGraphicType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [Guid ("B3A94D5F-3482-4EE6-B7FE-4B0392996CCD")]
  [InterfaceType (ComInterfaceType.InterfaceIsDual)]
  [TypeLibType (TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IMapMarker
  {
    [DispId (51101)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Delete ();

    /// <summary>
    /// Returns a CustomAttributes interface pointer for the given namespace URI;
    /// ContainsAttributesNamespace takes the same string and answers with a VARIANT_BOOL.
    /// </summary>
    [return: MarshalAs (UnmanagedType.Interface)]
    [DispId (100101)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    CustomAttributes GetAttributes ([In] [MarshalAs (UnmanagedType.BStr)] string pNamespaceUri);

    [DispId (100102)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool ContainsAttributesNamespace ([In] [MarshalAs (UnmanagedType.BStr)] string pNamespaceUri);

    [DispId (100103)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SaveIcon ([In] [MarshalAs (UnmanagedType.BStr)] string pPath, [In] MmGraphicType graphicType);
  }
}
