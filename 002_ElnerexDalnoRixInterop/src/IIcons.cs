/*
 * Declares a dual COM interface over an enumerable collection of icons, which callers address
 * either by an MmStockIcon value or by a BSTR string. The runtime supplies every member and
 * forwards each call to the COM object. Early-bound callers reach members by vtable slot in
 * declaration order, and late-bound callers reach them by DispId, so reordering members or
 * changing a DispId breaks existing callers. bool parameters and results travel as VARIANT_BOOL,
 * and a failing HRESULT surfaces as an exception.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [Guid ("A15278D3-DAC6-4D2B-BF42-01835C4DF9A9")]
  [InterfaceType (ComInterfaceType.InterfaceIsDual)]
  [TypeLibType (TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IIcons : IEnumerable
  {
    /// <summary>
    /// DispId -4 is the standard enumerator id that foreach and scripting clients use. The custom
    /// marshaler presents the COM IEnumVARIANT as an IEnumerator, and FRestricted hides the member
    /// from browsers. The new modifier gives it its own slot, first among this interface's members.
    /// </summary>
    [DispId (-4)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs (UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [TypeLibFunc (TypeLibFuncFlags.FRestricted)]
    new IEnumerator GetEnumerator ();

    /// <summary>
    /// SpecialName plus the get_ prefix marks the getter of a property that takes an argument. C#
    /// cannot declare such a property, so it appears here as a method.
    /// </summary>
    [SpecialName]
    [DispId (30)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool get_HasStockIcon ([In] MmStockIcon Type);

    [DispId (31)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [SpecialName]
    bool get_HasCustomIcon ([In] [MarshalAs (UnmanagedType.BStr)] string pSignature);

    [DispId (32)]
    [SpecialName]
    [return: MarshalAs (UnmanagedType.Interface)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    Icon get_StockIcon ([In] MmStockIcon Type);

    [SpecialName]
    [DispId (33)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs (UnmanagedType.Interface)]
    Icon get_CustomIcon ([In] [MarshalAs (UnmanagedType.BStr)] string pSignature);

    /// <summary>
    /// C# callers that omit toggleIfMapMarker pass true, because defaults are fixed at the call
    /// site; the other Add methods with this parameter behave the same way.
    /// </summary>
    [DispId (100)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs (UnmanagedType.Interface)]
    Icon AddStockIcon ([In] MmStockIcon Type, [In] bool toggleIfMapMarker = true);

    [DispId (101)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void RemoveStockIcon ([In] MmStockIcon Type);

    [return: MarshalAs (UnmanagedType.Interface)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId (102)]
    Icon AddCustomIcon ([In] [MarshalAs (UnmanagedType.BStr)] string pFileName, [In] bool toggleIfMapMarker = true);

    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId (103)]
    void RemoveCustomIcon ([In] [MarshalAs (UnmanagedType.BStr)] string pSignature);

    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId (104)]
    void RemoveAll ();

    /// <summary>
    /// This has a separate DispId from get_HasStockIcon (30) with the same parameter shape, so
    /// late-bound callers reach each member by its own number.
    /// </summary>
    [DispId (52101)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool ContainsStockIcon ([In] MmStockIcon Type);

    [DispId (52102)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool ContainsCustomIcon ([In] [MarshalAs (UnmanagedType.BStr)] string pSignature);

    [return: MarshalAs (UnmanagedType.Interface)]
    [DispId (52103)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    Icon GetStockIcon ([In] MmStockIcon Type);

    [return: MarshalAs (UnmanagedType.Interface)]
    [DispId (52104)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    Icon GetCustomIcon ([In] [MarshalAs (UnmanagedType.BStr)] string pSignature);

    [DispId (10100)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs (UnmanagedType.Interface)]
    Icon AddCustomIconFromMap ([In] [MarshalAs (UnmanagedType.BStr)] string pSignature, [In] bool toggleIfMapMarker = true);

    [DispId (211101)]
    [return: MarshalAs (UnmanagedType.Interface)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    Icon AddCustomIconFromLibrary ([In] [MarshalAs (UnmanagedType.BStr)] string pSignature, [In] bool toggleIfMapMarker = true);
  }
}
