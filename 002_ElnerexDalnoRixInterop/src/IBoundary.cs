/*
 * Declares the COM interface for a boundary object. It shares the XML, selection, view and style
 * calls of IBackgroundObject under the same dispatch IDs. On top of those it adds relationship
 * access, custom-attribute lookup by namespace, and creation of a summary topic from text. Early
 * binding follows the declared member order and late binding follows the IDs, so neither may
 * change independently of the type library. Warning 1591 is switched off for the file and restored
 * at its end.
 */
#pragma warning disable 1591

namespace Elnerex.DalnoRix.Interop
{
	/// <summary>
	/// ComImport with a fixed Guid ties this declaration to the interface ID in the type library.
	/// The flags make it dual, so both vtable and dispatch callers can use it.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.Guid("1F529D4E-2B64-45DE-82E6-CEE11575108C")]
	public interface IBoundary : global::Elnerex.DalnoRix.Interop.IDocumentObject
	{
		#region IBoundary Members

		/// <summary>
		/// Only members declared here enter this interface's vtable, not those of IDocumentObject,
		/// so this shared member takes the first slot. Its string goes as a BSTR and its bool as a
		/// VARIANT_BOOL.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1005)]
		bool get_HasAttributesNamespace([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pNamespaceUri);

		/// <summary>
		/// Delete, SelectOnly and the view calls take no arguments and return nothing. A failing
		/// HRESULT reaches managed code as an exception.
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
		/// FHidden hides the member from type-library browsing but leaves it callable.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2106)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void ResetDirty();

		/// <summary>
		/// The in/out VARIANT carries the caller's variant in and the produced XML back out through
		/// the same argument.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2107)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void GetToXml([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pVal);

		/// <summary>
		/// The transformation goes in as a VARIANT, and the result comes back through the in/out
		/// pOutputVal.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2108)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void TransformToXml([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pOutputVal, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object transformationVal);

		[global::System.Runtime.InteropServices.DispId(2109)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void TransformWithUrlToXml([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pOutputVal, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pTransformationUrl);

		/// <summary>
		/// The XML arrives as a VARIANT value. The URL and transform variants that follow take BSTR
		/// text or an extra transformation VARIANT instead.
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
		/// When validate is left out, a C# caller passes true.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2115)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void SetFromXmlString([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pXml, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.DefaultParameterValue(true)] bool validate);

		/// <summary>
		/// From here on the members are specific to this interface, and their declared order still
		/// fixes the vtable slots.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(142001)]
		void SaveToStyle();

		/// <summary>
		/// Declared as a method because it takes an argument. includeFiltered defaults to false
		/// when omitted. The result is the Relationships interface pointer.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(35)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Elnerex.DalnoRix.Interop.Relationships get_Relationships([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.DefaultParameterValue(false)] bool includeFiltered);

		/// <summary>
		/// The namespace is sent as a BSTR, and the matching CustomAttributes collection comes back
		/// as an interface pointer.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(52101)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Elnerex.DalnoRix.Interop.CustomAttributes GetAttributes([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pNamespaceUri);

		/// <summary>
		/// Returns a VARIANT_BOOL for the given namespace. It sits next to
		/// get_HasAttributesNamespace but has its own dispatch ID and slot.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(52102)]
		bool ContainsAttributesNamespace([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pNamespaceUri);

		/// <summary>
		/// The text is passed as a BSTR, and the new Topic is returned as an interface pointer.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(60101)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Elnerex.DalnoRix.Interop.Topic CreateSummaryTopic([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pText);

		#endregion
	}
}
#pragma warning restore 1591
