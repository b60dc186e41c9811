/*
 * Declares a COM dual interface for a collection of object sets that .NET code can both enumerate
 * and use to create or find sets, each returned as a DataModelObjectsSet wrapper.
 */
namespace Elnerex.DalnoRix.Interop;

using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("45435219-169C-4187-8D29-E672BFCA55EE")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
public interface IDataModelObjectsSets : IEnumerable
{
    /// <summary>
    /// DispId -4 is the standard enumerator id; the custom marshaler turns the native IEnumVARIANT
    /// into an IEnumerator so foreach works, and new hides IEnumerable.GetEnumerator so this COM
    /// version is called.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();

    /// <summary>
    /// Both document objects travel as interface pointers and the native side returns the set built
    /// from them.
    /// </summary>
    [DispId(191001)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    DataModelObjectsSet Add([MarshalAs(UnmanagedType.Interface)][In] IDocumentObject pDocumentObject1, [MarshalAs(UnmanagedType.Interface)][In] IDocumentObject pDocumentObject2);

    [DispId(191002)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    DataModelObjectsSet AddFromSelection();

    [DispId(191003)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    DataModelObjectsSet FindByGuid([MarshalAs(UnmanagedType.BStr)][In] string pGuid);
}
