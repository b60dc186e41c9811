/*
 * Declares the COM interface through which managed code drives a background object. The calls fall
 * into groups: XML read, write and transform; selection and view; style; and get/set pairs for
 * position, size, row height and column width. Early-bound calls go through the object's vtable in
 * the order the members are declared here. Late-bound callers reach the same members by their
 * dispatch IDs. Reordering members or changing an ID therefore breaks one kind of caller or the
 * other. Warning 1591 (missing XML doc comment) is switched off for the file and restored at its
 * end.
 */
#pragma warning disable 1591

namespace Elnerex.DalnoRix.Interop
{
	/// <summary>
	/// ComImport means the COM object supplies the implementation, so no managed class implements
	/// this. The flags mark the interface as dual, non-extensible and dispatchable. The Guid is the
	/// interface ID the runtime asks for through QueryInterface, so it must match the type library
	/// exactly.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.Guid("832ED54A-A60D-414B-9326-D45955C012BB")]
	public interface IBackgroundObject : global::Elnerex.DalnoRix.Interop.IDocumentObject
	{
		#region IBackgroundObject Members

		/// <summary>
		/// The vtable of a ComImport interface is built only from members declared in it, not from
		/// IDocumentObject, so this member fixes the first slot. The namespace string is marshaled
		/// as a BSTR, and the bool result crosses as a VARIANT_BOOL.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1005)]
		bool get_HasAttributesNamespace([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pNamespaceUri);

		/// <summary>
		/// These parameterless calls take and return nothing, so their effect is only visible
		/// through the object's later state. A failing HRESULT surfaces as an exception.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2101)]
		void Delete();

		[global::System.Runtime.InteropServices.DispId(2102)]
		void SelectOnly();

		[global::System.Runtime.InteropServices.DispId(2103)]
		void ResetToStyle();

		[global::System.Runtime.InteropServices.DispId(2104)]
		void SnapIntoView();

		[global::System.Runtime.InteropServices.DispId(2105)]
		void CenterInView();

		/// <summary>
		/// FHidden only keeps the member out of type-library browsing; callers can still invoke it.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2106)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void ResetDirty();

		/// <summary>
		/// The ref object marshaled as Struct crosses as a VARIANT in both directions. The caller
		/// passes a variant in and reads the produced XML back from the same argument after the
		/// call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2107)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void GetToXml([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pVal);

		/// <summary>
		/// The result comes back through pOutputVal as an in/out VARIANT. The transformation is
		/// sent one way as a VARIANT.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2108)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void TransformToXml([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pOutputVal, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object transformationVal);

		/// <summary>
		/// Same output convention as TransformToXml, but the transformation is named by a BSTR URL
		/// instead of passed as a value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2109)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void TransformWithUrlToXml([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pOutputVal, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pTransformationUrl);

		/// <summary>
		/// The input-side calls from here to SetFromXmlString mirror the output ones: the XML
		/// arrives as a VARIANT value, a BSTR URL, or a VARIANT plus a transformation. None of them
		/// returns anything.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2110)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void SetFromXml([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object val);

		[global::System.Runtime.InteropServices.DispId(2111)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void SetFromXmlUrl([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pUrl);

		[global::System.Runtime.InteropServices.DispId(2112)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void TransformFromXml([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object inputVal, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object transformationVal);

		[global::System.Runtime.InteropServices.DispId(2113)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void TransformWithUrlFromXml([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object inputVal, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pTransformationUrl);

		[global::System.Runtime.InteropServices.DispId(2114)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void TransformWithUrlFromUrlXml([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pInputUrl, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pTransformationUrl);

		/// <summary>
		/// validate is optional, so a C# caller that leaves it out passes true.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2115)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void SetFromXmlString([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pXml, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.DefaultParameterValue(true)] bool validate);

		/// <summary>
		/// The dispatch IDs jump ranges from here on. Only the declaration order sets the vtable
		/// slot, so a new member must go where the type library puts it, not just at the end.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(142001)]
		void SaveToStyle();

		/// <summary>
		/// Both coordinates are written by the COM object into the out parameters as
		/// single-precision floats. The call has no return value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(191019)]
		void GetPosition(out float pxPosition, out float pyPosition);

		/// <summary>
		/// Takes the same pair GetPosition reports, x first and then y, by value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(191020)]
		void SetPosition([global::System.Runtime.InteropServices.In] float xPosition, [global::System.Runtime.InteropServices.In] float yPosition);

		[global::System.Runtime.InteropServices.DispId(191021)]
		void GetSize(out float pWidth, out float pHeight);

		[global::System.Runtime.InteropServices.DispId(191022)]
		void SetSize([global::System.Runtime.InteropServices.In] float Width, [global::System.Runtime.InteropServices.In] float Height);

		/// <summary>
		/// The row index is passed by value as a 32-bit integer, and the height comes back through
		/// the out float.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(191023)]
		void GetRowHeight([global::System.Runtime.InteropServices.In] int index, out float pHeight);

		/// <summary>
		/// Pairs with GetRowHeight: the same index selects the row whose height is written.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(191024)]
		void SetRowHeight([global::System.Runtime.InteropServices.In] int index, [global::System.Runtime.InteropServices.In] float Height);

		/// <summary>
		/// Same shape as the row pair: an integer index and a float width passed out.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(191025)]
		void GetColumnWidth([global::System.Runtime.InteropServices.In] int index, out float pWidth);

		[global::System.Runtime.InteropServices.DispId(191026)]
		void SetColumnWidth([global::System.Runtime.InteropServices.In] int index, [global::System.Runtime.InteropServices.In] float Width);

		#endregion
	}
}
#pragma warning restore 1591
