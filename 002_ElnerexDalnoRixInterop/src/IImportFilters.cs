/*
 * Declares a dual COM collection interface with two members. Its enumerator member lets callers
 * walk the entries, and its Add method takes a name and an extension list as BSTR strings and
 * returns an ImportFilter interface pointer.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [Guid ("394E735E-CA70-4F49-ADFD-FB2C598EF856")]
  [InterfaceType (ComInterfaceType.InterfaceIsDual)]
  [TypeLibType (TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IImportFilters : IEnumerable
  {
    /// <summary>
    /// DispId -4 marks the standard enumerator. The custom marshaler presents the COM IEnumVARIANT
    /// as an IEnumerator, so foreach yields each entry as object.
    /// </summary>
    [TypeLibFunc (TypeLibFuncFlags.FRestricted)]
    [return: MarshalAs (UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DispId (-4)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new IEnumerator GetEnumerator ();

    [return: MarshalAs (UnmanagedType.Interface)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId (100)]
    ImportFilter Add ([In] [MarshalAs (UnmanagedType.BStr)] string pName, [In] [MarshalAs (UnmanagedType.BStr)] string pExtensionList);
  }
}
