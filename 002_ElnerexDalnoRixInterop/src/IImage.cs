/*
 * Declares a dual COM interface whose five runtime-implemented members take file paths or names as
 * BSTR strings, and the three Save variants also take an MmGraphicType. Calls forward to the COM
 * object, and failing HRESULTs become exceptions.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [Guid ("4AC5F6C8-2AAE-44B8-98E4-1EB2913D86EF")]
  [InterfaceType (ComInterfaceType.InterfaceIsDual)]
  [TypeLibType (TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IImage
  {
    [DispId (100)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Save ([In] [MarshalAs (UnmanagedType.BStr)] string pPath, [In] MmGraphicType graphicType);

    [DispId (101)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Load ([In] [MarshalAs (UnmanagedType.BStr)] string pFileName);

    [DispId (102)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Delete ();

    /// <summary>
    /// Width and Height go across as plain 32-bit ints, and the declaration sets no range, so zero
    /// or negative values reach the COM object unchanged.
    /// </summary>
    [DispId (60100)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SaveWithSize ([In] [MarshalAs (UnmanagedType.BStr)] string pPath, [In] MmGraphicType graphicType, [In] int Width, [In] int Height);

    [DispId (210101)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SaveSourceImage ([In] [MarshalAs (UnmanagedType.BStr)] string pPath, [In] MmGraphicType graphicType);
  }
}
