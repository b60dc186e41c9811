/*
 * Declares the COM interface for a topic object exposed by a native component. Every member is
 * implemented by the runtime, which forwards the call across COM, so no managed body exists. A
 * failing HRESULT from the COM side reaches the caller as an exception. The members cover actions,
 * XML transfers that move data through VARIANTs, factory calls that return other interop
 * interfaces, geometry and search calls with out or int results, and read-only properties. The
 * type is imported with ComImport and treated as dual, so member order must match the native
 * vtable and each DispId must match the type library for late-bound callers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
	/// <summary>
	/// The Guid is the IID the runtime passes to QueryInterface when a COM object is cast to this
	/// interface, so it must match the native definition exactly. Otherwise the cast fails with
	/// InvalidCastException.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	[Guid("2B9C5AF5-3DA0-4600-BC9F-E697394A4FA6")]
	public interface ITopic : IDocumentObject
	{
		/// <summary>
		/// SpecialName with the get_ prefix marks this as the getter of a parameterized COM
		/// property, which C# cannot declare as a property, so callers invoke it as a method; the
		/// URI goes out as a BSTR and the VARIANT_BOOL result comes back as bool.
		/// </summary>
		[SpecialName]
		[DispId(1005)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool get_HasAttributesNamespace([MarshalAs(UnmanagedType.BStr)][In] string pNamespaceUri);

		[DispId(2101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Delete();

		[DispId(2102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SelectOnly();

		[DispId(2103)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ResetToStyle();

		[DispId(2104)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SnapIntoView();

		[DispId(2105)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CenterInView();

		/// <summary>
		/// FHidden only hides the member from type-library browsers; it stays callable through the
		/// vtable and by DispId.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(2106)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ResetDirty();

		/// <summary>
		/// The VARIANT travels by reference in both directions, so the caller must pass a variable
		/// and read the result from it after the call; UnmanagedType.Struct makes the runtime
		/// convert the managed object to and from a VARIANT.
		/// </summary>
		[DispId(2107)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetToXml(
			[In][Out][MarshalAs(UnmanagedType.Struct)] ref object pVal);

		/// <summary>
		/// The output uses the same in-out VARIANT convention as GetToXml, while the transformation
		/// goes in one way only as a VARIANT.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(2108)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void TransformToXml(
			[In][Out][MarshalAs(UnmanagedType.Struct)] ref object pOutputVal,
			[In][MarshalAs(UnmanagedType.Struct)] object transformationVal);

		/// <summary>
		/// In its signature this differs from TransformToXml only in passing the transformation as
		/// a BSTR string instead of a VARIANT.
		/// </summary>
		[DispId(2109)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void TransformWithUrlToXml(
			[In][Out][MarshalAs(UnmanagedType.Struct)] ref object pOutputVal,
			[In][MarshalAs(UnmanagedType.BStr)] string pTransformationUrl);

		/// <summary>
		/// Input-only counterpart to GetToXml: the value crosses once as a VARIANT and nothing is
		/// written back to the caller.
		/// </summary>
		[DispId(2110)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetFromXml([In][MarshalAs(UnmanagedType.Struct)] object val);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(2111)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetFromXmlUrl([MarshalAs(UnmanagedType.BStr)][In] string pUrl);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(2112)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void TransformFromXml(
			[In][MarshalAs(UnmanagedType.Struct)] object inputVal,
			[In][MarshalAs(UnmanagedType.Struct)] object transformationVal);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(2113)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void TransformWithUrlFromXml(
			[In][MarshalAs(UnmanagedType.Struct)] object inputVal,
			[MarshalAs(UnmanagedType.BStr)][In] string pTransformationUrl);

		/// <summary>
		/// Both the input and the transformation are given as BSTR strings here, unlike the VARIANT
		/// input of TransformFromXml.
		/// </summary>
		[DispId(2114)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void TransformWithUrlFromUrlXml(
			[MarshalAs(UnmanagedType.BStr)][In] string pInputUrl,
			[MarshalAs(UnmanagedType.BStr)][In] string pTransformationUrl);

		/// <summary>
		/// A C# default value is compiled into each calling assembly, so callers that omit validate
		/// pass true, and changing the default affects them only after they are rebuilt.
		/// </summary>
		[DispId(2115)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetFromXmlString([MarshalAs(UnmanagedType.BStr)][In] string pXml, [In] bool validate = true);

		[DispId(142001)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SaveToStyle();

		/// <summary>
		/// This is another parameterized property getter with includeFiltered defaulting to false.
		/// The returned interface pointer is wrapped in a runtime callable wrapper that holds the
		/// COM object until it is collected or released with Marshal.ReleaseComObject.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		[DispId(39)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Topics get_SubTopics([In] bool includeFiltered = false);

		[SpecialName]
		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Topics get_CalloutTopics([In] bool includeFiltered = false);

		[SpecialName]
		[DispId(64)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Relationships get_Relationships([In] bool includeFiltered = false);

		/// <summary>
		/// Unlike the neighbouring collection getters, this one's flag is named includeAutomatic,
		/// and it also defaults to false.
		/// </summary>
		[SpecialName]
		[DispId(65)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Icons get_Icons([In] bool includeAutomatic = false);

		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Image CreateImage([MarshalAs(UnmanagedType.BStr)][In] string pFileName);

		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Boundary CreateBoundary();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(102)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Hyperlink CreateHyperlink([MarshalAs(UnmanagedType.BStr)][In] string pAddress);

		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Hyperlink CreateHyperlinkToTopic(
			[MarshalAs(UnmanagedType.BStr)][In] string pTopicLabel,
			[MarshalAs(UnmanagedType.BStr)][In] string pAddress = "");

		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Hyperlink CreateHyperlinkToTopicByGuid(
			[MarshalAs(UnmanagedType.BStr)][In] string pTopicGuid,
			[MarshalAs(UnmanagedType.BStr)][In] string pAddress = "");

		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TopicFinder NewTopicFinder();

		/// <summary>
		/// Both coordinates arrive through out parameters written by the COM side, so they need no
		/// initial value; SetOffset takes the same x-then-y pair by value.
		/// </summary>
		[DispId(106)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetOffset(out float pxOffset, out float pyOffset);

		[DispId(107)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetOffset([In] float xOffset, [In] float yOffset);

		[DispId(108)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetLevelOfDetail([In] int Level);

		[DispId(109)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Topic AddSubTopic([MarshalAs(UnmanagedType.BStr)][In] string pText);

		/// <summary>
		/// Colors cross as interface pointers, while lineStyle is the MmLineDashStyle enum and
		/// marshals as its underlying integer.
		/// </summary>
		[DispId(110)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ShowFrame(
			[In] int Level,
			[MarshalAs(UnmanagedType.Interface)][In] Color pFillColor,
			[MarshalAs(UnmanagedType.Interface)][In] Color pLineColor,
			[In] int LineWidth,
			[In] MmLineDashStyle lineStyle);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(111)]
		void HideFrame();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(112)]
		void Show();

		[DispId(113)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Focus();

		/// <summary>
		/// MmFindFlags is declared as an int, not an enum, so flags are passed as raw numbers; like
		/// every C# default, the values 0 and 1 are compiled into callers that omit these
		/// arguments.
		/// </summary>
		[DispId(114)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int Find(
			[MarshalAs(UnmanagedType.BStr)][In] string pPattern,
			[In] int MmFindFlags = 0,
			[In] int startPos = 1);

		[DispId(115)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int FindNext();

		/// <summary>
		/// The four rectangle values arrive through out parameters in the order top, left, width,
		/// height, unlike the x-then-y order of GetOffset.
		/// </summary>
		[DispId(116)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetBoundingRect(out float pTop, out float pLeft, out float pWidth, out float pHeight);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(51101)]
		void SetMainTopicOffset([In] float xOffset, [In] float yOffset);

		[DispId(52101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Topic AddBalancedSubTopic([MarshalAs(UnmanagedType.BStr)][In] string pText);

		[DispId(52102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CustomAttributes GetAttributes(
			[In][MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);

		[DispId(52103)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool ContainsAttributesNamespace(
			[In][MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(60100)]
		void AddControlStripType([In][MarshalAs(UnmanagedType.BStr)] string pControlStripTypeUri);

		[DispId(60101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void RemoveControlStripType([MarshalAs(UnmanagedType.BStr)][In] string pControlStripTypeUri);

		[DispId(60102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool ContainsControlStripType(
			[In][MarshalAs(UnmanagedType.BStr)] string pControlStripTypeUri);

		/// <summary>
		/// Hidden from browsers like the XML members; the dependency kind crosses as the
		/// MmDependencyType enum's underlying integer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(91101)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void SetDependency(
			[In][MarshalAs(UnmanagedType.Interface)] Topic pTopic,
			[In] MmDependencyType DependencyType);

		[DispId(180101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Topic AddNewTopic([MarshalAs(UnmanagedType.BStr)][In] string pText);

		/// <summary>
		/// The properties from here on have getters only, so assigning to them is a compile error;
		/// interface-typed ones return runtime-wrapped COM objects and bool ones are converted from
		/// VARIANT_BOOL.
		/// </summary>
		[DispId(300101)]
		Document Document { [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(300102)]
		Hyperlink Hyperlink { [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(300103)]
		Topic ParentTopic { [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(300104)]
		BusinessTopic BusinessTopic { [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(300105)]
		DataContainer DataContainer { [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(300106)]
		bool IsValid { get; }

		[DispId(300107)]
		bool IsCentralTopic { get; }

		[DispId(300108)]
		bool HasHyperlink { get; }

		[DispId(300109)]
		bool IsCalloutTopic { get; }

		[DispId(300110)]
		bool IsFloatingTopic { get; }

		[DispId(300111)]
		bool IsSummaryTopic { get; }
	}
}
