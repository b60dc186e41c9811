/*
 * Declares a dual COM interface that reads a color as four separate bytes and writes it either as
 * four bytes or as one int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [Guid ("65EA2C56-BE64-4D1C-901E-0539C31E26FA")]
  [InterfaceType (ComInterfaceType.InterfaceIsDual)]
  [TypeLibType (TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IMapMarkerColor
  {
    /// <summary>
    /// Each channel is a byte, so values lie from 0 to 255, and callers must supply four out
    /// variables, as in GetARGB(out a, out r, out g, out b).
    /// </summary>
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId (100)]
    void GetARGB (out byte pAlpha, out byte pRed, out byte pGreen, out byte pBlue);

    [DispId (211101)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SetARGB ([In] byte alpha, [In] byte red, [In] byte green, [In] byte blue);

    [DispId (211102)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SetValue ([In] int Value);
  }
}
