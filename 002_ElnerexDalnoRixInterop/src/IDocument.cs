/*
 * Declares the main COM dual interface for an open document, letting .NET code save, close, view,
 * query and edit it through the native implementation. Several calls return results through out
 * parameters: the rectangle queries fill four floats and the scroll query fills two. Optional
 * flags carry DefaultParameterValue, so omitted arguments take the stated default. Other members
 * hand back further interop wrappers such as Topics, Range, Transaction and Selection for
 * continued navigation, and three get-only properties at the end expose read-only state.
 */
namespace Elnerex.DalnoRix.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("4E860C54-F02D-4550-B416-C37D553EE5E6")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
public interface IDocument : IBaseObject
{
    /// <summary>
    /// Indexed property getter keyed by namespace URI, in the same property form as on the object
    /// set interface.
    /// </summary>
    [DispId(1005)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    bool get_HasAttributesNamespace([In][MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);

    /// <summary>
    /// includeFiltered defaults to false when omitted; the result is a Topics wrapper.
    /// </summary>
    [DispId(43)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [return: MarshalAs(UnmanagedType.Interface)]
    Topics get_FloatingTopics([Optional][DefaultParameterValue(false)][In] bool includeFiltered);

    [DispId(100)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Close();

    [DispId(101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Save();

    /// <summary>
    /// saveAsCopy is optional and false when omitted; the file name crosses as a BSTR.
    /// </summary>
    [DispId(102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveAs([MarshalAs(UnmanagedType.BStr)][In] string pFileName, [Optional][DefaultParameterValue(false)][In] bool saveAsCopy);

    [DispId(103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Activate();

    /// <summary>
    /// The method and its first parameter share the name Range with the return type; the enum value
    /// picks which range is returned, and includeFiltered defaults to false.
    /// </summary>
    [DispId(104)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Range Range(MmRange Range, [Optional][DefaultParameterValue(false)][In] bool includeFiltered);

    /// <summary>
    /// The caption crosses as a BSTR, and the returned Transaction is a separate COM wrapper.
    /// </summary>
    [DispId(106)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Transaction NewTransaction([MarshalAs(UnmanagedType.BStr)][In] string pUndoCaption);

    /// <summary>
    /// The four values come back through out floats in the order top, left, width, height, so
    /// callers must match that order when reading them; GetVisibleRect uses the same order.
    /// </summary>
    [DispId(107)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetBoundingRect(out float pTop, out float pLeft, out float pWidth, out float pHeight);

    [DispId(108)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetVisibleRect(out float pTop, out float pLeft, out float pWidth, out float pHeight);

    /// <summary>
    /// Takes a point as two floats and returns the object found there as an interface wrapper.
    /// </summary>
    [DispId(109)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IDocumentObject GetObjectByPoint(float x, float y);

    [DispId(110)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void QuickPrint();

    [DispId(111)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Zoom(MmZoomOption Zoom);

    [DispId(112)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CenterInView();

    [DispId(113)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AssignStyle([MarshalAs(UnmanagedType.BStr)][In] string pFileName);

    [DispId(114)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AssignMapMarkers([MarshalAs(UnmanagedType.BStr)][In] string pFileName);

    [DispId(52101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CustomAttributes GetAttributes([MarshalAs(UnmanagedType.BStr)][In] string pNamespaceUri);

    [DispId(52102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool ContainsAttributesNamespace([MarshalAs(UnmanagedType.BStr)][In] string pNamespaceUri);

    [DispId(60102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ExportStyle([MarshalAs(UnmanagedType.BStr)][In] string pFileName);

    [DispId(60103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ExportMapMarkers([MarshalAs(UnmanagedType.BStr)][In] string pFileName);

    /// <summary>
    /// Reads the scroll position into two out floats; SetScrollPosition below takes the same pair
    /// by value.
    /// </summary>
    [DispId(61101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetScrollPosition(out float pX, out float pY);

    [DispId(61102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetScrollPosition(float x, float y);

    [DispId(151101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void SaveWithPreviewPng([MarshalAs(UnmanagedType.BStr)][In] string pPreviewPngPath);

    [DispId(171101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OptimizeForWeb(bool compressImages);

    [DispId(190001)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IDocumentObject FindByGuid([MarshalAs(UnmanagedType.BStr)][In] string pGuid);

    [DispId(190002)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsEditableFor(MmContributorPermissions contributorPermissions);

    [DispId(191001)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetModified([In] bool IsModified);

    /// <summary>
    /// ReadOnly is optional with default false; the priority and graphic type enums cross as
    /// integers.
    /// </summary>
    [DispId(200001)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SavePriorityIcon(MmTaskPriority Priority, [MarshalAs(UnmanagedType.BStr)][In] string pPath, MmGraphicType graphicType, [Optional][DefaultParameterValue(false)][In] bool ReadOnly);

    [DispId(200002)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SavePercentageIcon([In] int Percentage, [MarshalAs(UnmanagedType.BStr)][In] string pPath, MmGraphicType graphicType, [Optional][DefaultParameterValue(false)][In] bool ReadOnly);

    [DispId(210101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveWithVersionOption(bool maintainCurrentVersion);

    /// <summary>
    /// maintainCurrentVersion comes before the file name, unlike SaveAs, and saveAsCopy is optional
    /// and false when omitted.
    /// </summary>
    [DispId(210102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveAsWithVersionOption(bool maintainCurrentVersion, [MarshalAs(UnmanagedType.BStr)][In] string pFileName, [Optional][DefaultParameterValue(false)][In] bool saveAsCopy);

    [DispId(220101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool ShowCoEditingDisabledWarning();

    [DispId(222101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Topics GetAllBusinessTopics([MarshalAs(UnmanagedType.BStr)][In] string pBusinessTypeUri);

    /// <summary>
    /// Each get-only property maps to a property get under its DispId, and Selection is marshaled
    /// as an interface pointer.
    /// </summary>
    [DispId(300101)]
    Selection Selection { [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(300102)]
    bool IsEditable { get; }

    [DispId(300103)]
    MmViewMode ActiveViewMode { get; }
}
