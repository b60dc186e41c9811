/*
 * Imports a COM class into .NET. Every method and property is an extern InternalCall stub with no
 * managed body, so the runtime forwards each call to the underlying COM object. Most members carry
 * a DispId that late-bound IDispatch callers use to find them, so those numbers must not change.
 * Strings cross as BSTRs, object parameters as VARIANTs, and returned objects as interface
 * pointers held in runtime callable wrappers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
    /// <summary>
    /// ComImport tells the runtime that the implementation lives in COM, and using new activates
    /// the class whose CLSID is given by the Guid attribute. ClassInterfaceType.None means COM sees
    /// the class only through the interfaces it lists, and FCanCreate marks it as creatable in the
    /// type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("169B91A2-8B3F-4C13-8FD6-81D4C2F76F3D")]
    [ComImport]
    public class TopicClass : ITopic, Topic, IDocumentObject
    {
        /// <summary>
        /// This takes the namespace URI as a BSTR and has the same signature as
        /// ContainsAttributesNamespace further down. Each has its own DispId, so late-bound callers
        /// can reach either name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1005)]
        public virtual extern bool get_HasAttributesNamespace([MarshalAs(UnmanagedType.BStr), In] string pNamespaceUri);

        /// <summary>
        /// The public virtual members from here to SaveToStyle repeat the IDocumentObject methods
        /// declared explicitly near the end of the class. Calls on a TopicClass reference bind
        /// here, while calls through an IDocumentObject reference bind to the explicit versions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2101)]
        public virtual extern void Delete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2102)]
        public virtual extern void SelectOnly();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2103)]
        public virtual extern void ResetToStyle();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2104)]
        public virtual extern void SnapIntoView();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2105)]
        public virtual extern void CenterInView();

        /// <summary>
        /// FHidden only hides the member from type-library browsers. It can still be called from
        /// code.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2106)]
        public virtual extern void ResetDirty();

        /// <summary>
        /// The ref object is marshaled as a VARIANT in both directions. The caller passes a
        /// variable, its current value goes in, and the result is read back from it after the call.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(2107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetToXml([In, Out, MarshalAs(UnmanagedType.Struct)] ref object pVal);

        /// <summary>
        /// The result uses the same in/out VARIANT as GetToXml, and the transformation goes in
        /// only, as a second VARIANT.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2108)]
        public virtual extern void TransformToXml([In, Out, MarshalAs(UnmanagedType.Struct)] ref object pOutputVal, [In, MarshalAs(UnmanagedType.Struct)] object transformationVal);

        /// <summary>
        /// This works like TransformToXml, except that the transformation is named by a BSTR URL
        /// instead of being passed as a VARIANT.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(2109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformWithUrlToXml([In, Out, MarshalAs(UnmanagedType.Struct)] ref object pOutputVal, [MarshalAs(UnmanagedType.BStr), In] string pTransformationUrl);

        /// <summary>
        /// The value goes in only, as a VARIANT, so nothing is copied back into the caller's
        /// argument.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2110)]
        public virtual extern void SetFromXml([In, MarshalAs(UnmanagedType.Struct)] object val);

        [DispId(2111)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFromXmlUrl([MarshalAs(UnmanagedType.BStr), In] string pUrl);

        /// <summary>
        /// The three Transform…FromXml methods differ only in how the input and transformation
        /// arrive: both as VARIANTs, a VARIANT input with a URL transformation, or both as URLs.
        /// </summary>
        [DispId(2112)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformFromXml([In, MarshalAs(UnmanagedType.Struct)] object inputVal, [In, MarshalAs(UnmanagedType.Struct)] object transformationVal);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(2113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformWithUrlFromXml([In, MarshalAs(UnmanagedType.Struct)] object inputVal, [In, MarshalAs(UnmanagedType.BStr)] string pTransformationUrl);

        [DispId(2114)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformWithUrlFromUrlXml([In, MarshalAs(UnmanagedType.BStr)] string pInputUrl, [In, MarshalAs(UnmanagedType.BStr)] string pTransformationUrl);

        /// <summary>
        /// validate defaults to true. The C# compiler writes that constant into each call that
        /// omits it, so changing it here reaches callers only after they are recompiled.
        /// </summary>
        [DispId(2115)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFromXmlString([In, MarshalAs(UnmanagedType.BStr)] string pXml, [In] bool validate = true);

        /// <summary>
        /// Its DispId lies outside the 2101–2115 run used by the other document-object methods
        /// above, and late-bound callers depend on that exact number.
        /// </summary>
        [DispId(142001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToStyle();

        /// <summary>
        /// includeFiltered defaults to false, so a call with no argument sends false to the COM
        /// object. The collection comes back as a Topics interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Topics get_SubTopics([In] bool includeFiltered = false);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Topics get_CalloutTopics([In] bool includeFiltered = false);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Relationships get_Relationships([In] bool includeFiltered = false);

        /// <summary>
        /// includeAutomatic defaults to false in the same way as the includeFiltered flags above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Icons get_Icons([In] bool includeAutomatic = false);

        /// <summary>
        /// The file name travels as a BSTR. The returned Image is a COM interface wrapped by the
        /// runtime, not a managed copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Image CreateImage([MarshalAs(UnmanagedType.BStr), In] string pFileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Boundary CreateBoundary();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Hyperlink CreateHyperlink([MarshalAs(UnmanagedType.BStr), In] string pAddress);

        /// <summary>
        /// pAddress is optional, and omitting it passes the default that the compiler places at the
        /// call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Hyperlink CreateHyperlinkToTopic([MarshalAs(UnmanagedType.BStr), In] string pTopicLabel, [MarshalAs(UnmanagedType.BStr), In] string pAddress = "");

        /// <summary>
        /// This has the same shape as CreateHyperlinkToTopic, but the target is identified by a
        /// GUID string instead of a label.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Hyperlink CreateHyperlinkToTopicByGuid([MarshalAs(UnmanagedType.BStr), In] string pTopicGuid, [MarshalAs(UnmanagedType.BStr), In] string pAddress = "");

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TopicFinder NewTopicFinder();

        /// <summary>
        /// Both offsets come back through out parameters in one COM call. SetOffset takes the same
        /// pair in x, y order.
        /// </summary>
        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetOffset(out float pxOffset, out float pyOffset);

        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetOffset([In] float xOffset, [In] float yOffset);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        public virtual extern void SetLevelOfDetail([In] int Level);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Topic AddSubTopic([MarshalAs(UnmanagedType.BStr), In] string pText);

        /// <summary>
        /// The two colors are passed as Color interface pointers, while level, line width and dash
        /// style are passed by value.
        /// </summary>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowFrame([In] int Level, [In, MarshalAs(UnmanagedType.Interface)] Color pFillColor, [In, MarshalAs(UnmanagedType.Interface)] Color pLineColor, [In] int LineWidth, [In] MmLineDashStyle lineStyle);

        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void HideFrame();

        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Show();

        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Focus();

        /// <summary>
        /// MmFindFlags defaults to 0 and startPos to 1. Like the other optional parameters, these
        /// constants are compiled into each caller.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Find([MarshalAs(UnmanagedType.BStr), In] string pPattern, [In] int MmFindFlags = 0, [In] int startPos = 1);

        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FindNext();

        /// <summary>
        /// The out parameters come in the order top, left, width, height, with top before left.
        /// Callers must pass their variables in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        public virtual extern void GetBoundingRect(out float pTop, out float pLeft, out float pWidth, out float pHeight);

        /// <summary>
        /// This takes the same x, y float pair as SetOffset but is a separate member with its own
        /// DispId.
        /// </summary>
        [DispId(51101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMainTopicOffset([In] float xOffset, [In] float yOffset);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Topic AddBalancedSubTopic([MarshalAs(UnmanagedType.BStr), In] string pText);

        [DispId(52102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CustomAttributes GetAttributes([MarshalAs(UnmanagedType.BStr), In] string pNamespaceUri);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52103)]
        public virtual extern bool ContainsAttributesNamespace([MarshalAs(UnmanagedType.BStr), In] string pNamespaceUri);

        /// <summary>
        /// Add, Remove and Contains each take a control strip type URI as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60100)]
        public virtual extern void AddControlStripType([MarshalAs(UnmanagedType.BStr), In] string pControlStripTypeUri);

        [DispId(60101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveControlStripType([MarshalAs(UnmanagedType.BStr), In] string pControlStripTypeUri);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60102)]
        public virtual extern bool ContainsControlStripType([MarshalAs(UnmanagedType.BStr), In] string pControlStripTypeUri);

        /// <summary>
        /// The other topic is passed as an interface pointer and the dependency kind as an enum
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91101)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetDependency([In, MarshalAs(UnmanagedType.Interface)] Topic pTopic, [In] MmDependencyType DependencyType);

        [DispId(180101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Topic AddNewTopic([MarshalAs(UnmanagedType.BStr), In] string pText);

        /// <summary>
        /// These are explicit IDocumentObject implementations. They are reachable only through an
        /// IDocumentObject-typed reference, carry no DispId attributes of their own, and forward to
        /// the COM object like the public versions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDocumentObject.Delete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDocumentObject.SelectOnly();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDocumentObject.ResetToStyle();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDocumentObject.SnapIntoView();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDocumentObject.CenterInView();

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDocumentObject.ResetDirty();

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDocumentObject.GetToXml([In, Out, MarshalAs(UnmanagedType.Struct)] ref object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void IDocumentObject.TransformToXml([In, Out, MarshalAs(UnmanagedType.Struct)] ref object pOutputVal, [In, MarshalAs(UnmanagedType.Struct)] object transformationVal);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDocumentObject.TransformWithUrlToXml([In, Out, MarshalAs(UnmanagedType.Struct)] ref object pOutputVal, [In, MarshalAs(UnmanagedType.BStr)] string pTransformationUrl);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDocumentObject.SetFromXml([In, MarshalAs(UnmanagedType.Struct)] object val);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDocumentObject.SetFromXmlUrl([In, MarshalAs(UnmanagedType.BStr)] string pUrl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void IDocumentObject.TransformFromXml([In, MarshalAs(UnmanagedType.Struct)] object inputVal, [In, MarshalAs(UnmanagedType.Struct)] object transformationVal);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDocumentObject.TransformWithUrlFromXml([In, MarshalAs(UnmanagedType.Struct)] object inputVal, [In, MarshalAs(UnmanagedType.BStr)] string pTransformationUrl);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDocumentObject.TransformWithUrlFromUrlXml([In, MarshalAs(UnmanagedType.BStr)] string pInputUrl, [In, MarshalAs(UnmanagedType.BStr)] string pTransformationUrl);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDocumentObject.SetFromXmlString([In, MarshalAs(UnmanagedType.BStr)] string pXml, [In] bool validate = true);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IDocumentObject.SaveToStyle();

        /// <summary>
        /// The properties are read-only, each getter is extern as well, and object-valued results
        /// come back as interface pointers.
        /// </summary>
        [DispId(300101)]
        public virtual extern Document Document { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(300102)]
        public virtual extern Hyperlink Hyperlink { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(300103)]
        public virtual extern Topic ParentTopic { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(300104)]
        public virtual extern BusinessTopic BusinessTopic { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(300105)]
        public virtual extern DataContainer DataContainer { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Under COM interop defaults, each bool getter here is marshaled as VARIANT_BOOL.
        /// </summary>
        [DispId(300106)]
        public virtual extern bool IsValid { get; }

        /// <summary>
        /// IsCentralTopic, IsCalloutTopic, IsFloatingTopic and IsSummaryTopic are independent
        /// getters, and nothing here makes them mutually exclusive.
        /// </summary>
        [DispId(300107)]
        public virtual extern bool IsCentralTopic { get; }

        [DispId(300108)]
        public virtual extern bool HasHyperlink { get; }

        [DispId(300109)]
        public virtual extern bool IsCalloutTopic { get; }

        [DispId(300110)]
        public virtual extern bool IsFloatingTopic { get; }

        [DispId(300111)]
        public virtual extern bool IsSummaryTopic { get; }
    }
}
