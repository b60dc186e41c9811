/*
 * Declares the managed view of a native COM dual interface for a set of document objects, so .NET
 * code can call its implementation directly; each call goes through the interface's vtable or, for
 * late binding, through IDispatch by DispId. The members act on the whole set: deleting,
 * selecting, styling and view placement. Hidden XML import and export calls pass VARIANTs, some by
 * reference. The set is read through an indexed default member and grown or searched with Append
 * and FindByGuid. No state lives on the managed side; every call reaches the native object.
 */
namespace Elnerex.DalnoRix.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The Guid must equal the native interface ID because the runtime queries for it by that value; as
/// an imported dual interface its vtable slots follow declaration order, so reordering or inserting
/// members breaks early-bound calls.
/// </summary>
[ComImport]
[Guid("CA5F96F3-EADB-4DC0-A1CF-E5F4DAC98AFE")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
public interface IDataModelObjectsSet : IDocumentObject
{
    /// <summary>
    /// SpecialName with the get_ prefix turns this into the getter of an indexed property keyed by
    /// a namespace URI, which is sent as a BSTR.
    /// </summary>
    [DispId(1005)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    bool get_HasAttributesNamespace([In][MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);

    [DispId(2101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Delete();

    [DispId(2102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SelectOnly();

    [DispId(2103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ResetToStyle();

    [DispId(2104)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SnapIntoView();

    [DispId(2105)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CenterInView();

    [DispId(2106)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void ResetDirty();

    /// <summary>
    /// The value crosses as a VARIANT in both directions: the caller passes a variable and reads
    /// the result back from it after the call.
    /// </summary>
    [DispId(2107)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void GetToXml([MarshalAs(UnmanagedType.Struct)][In][Out] ref object pVal);

    /// <summary>
    /// pOutputVal is an in/out VARIANT for the result, while transformationVal is in-only; both
    /// accept any object the marshaler can turn into a VARIANT.
    /// </summary>
    [DispId(2108)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void TransformToXml([MarshalAs(UnmanagedType.Struct)][In][Out] ref object pOutputVal, [MarshalAs(UnmanagedType.Struct)][In] object transformationVal);

    [DispId(2109)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void TransformWithUrlToXml([MarshalAs(UnmanagedType.Struct)][In][Out] ref object pOutputVal, [MarshalAs(UnmanagedType.BStr)][In] string pTransformationUrl);

    [DispId(2110)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void SetFromXml([MarshalAs(UnmanagedType.Struct)][In] object val);

    [DispId(2111)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void SetFromXmlUrl([MarshalAs(UnmanagedType.BStr)][In] string pUrl);

    [DispId(2112)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void TransformFromXml([MarshalAs(UnmanagedType.Struct)][In] object inputVal, [MarshalAs(UnmanagedType.Struct)][In] object transformationVal);

    [DispId(2113)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void TransformWithUrlFromXml([MarshalAs(UnmanagedType.Struct)][In] object inputVal, [MarshalAs(UnmanagedType.BStr)][In] string pTransformationUrl);

    [DispId(2114)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void TransformWithUrlFromUrlXml([MarshalAs(UnmanagedType.BStr)][In] string pInputUrl, [MarshalAs(UnmanagedType.BStr)][In] string pTransformationUrl);

    /// <summary>
    /// validate is optional; callers that omit it, early or late bound, get true from
    /// DefaultParameterValue.
    /// </summary>
    [DispId(2115)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void SetFromXmlString([MarshalAs(UnmanagedType.BStr)][In] string pXml, [Optional][DefaultParameterValue(true)][In] bool validate);

    [DispId(142001)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveToStyle();

    /// <summary>
    /// DispId 0 marks the default member, so late-bound clients can index the set directly by an
    /// int; the result comes back as an interface pointer wrapped for managed use.
    /// </summary>
    [DispId(0)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [return: MarshalAs(UnmanagedType.Interface)]
    IDocumentObject get_Item([In] int index);

    [DispId(191001)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Append([MarshalAs(UnmanagedType.Interface)][In] IDocumentObject pDocumentObject);

    [DispId(191002)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IDocumentObject FindByGuid([MarshalAs(UnmanagedType.BStr)][In] string pGuid);

    [DispId(191003)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Ungroup();
}
