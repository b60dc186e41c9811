/*
 * Declares the managed side of a COM dual interface for a relationship object; no member has a
 * managed body, so every call is forwarded by the runtime to the underlying COM object.
 * Early-bound callers go through the vtable, while late-bound callers match members by their
 * DispId numbers. Geometry is handled as four floats at a time. The Get methods read endpoints or
 * control points, and the matching Set methods write them. The two connection ends are attached
 * separately, each to either a topic or a boundary.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
	/// <summary>
	/// ComImport makes the member order here the vtable slot order, so inserting, removing or
	/// reordering members shifts every later call onto a different native slot. The GUID must equal
	/// the interface ID the COM object answers, or the cast to this interface fails.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("EE84F8F0-D4F2-47E7-AE2D-D00BB749B8FE")]
	public interface IRelationship : IDocumentObject
	{
		/// <summary>
		/// This is a method rather than a property because it takes the namespace URI as an
		/// argument. The URI is sent as a BSTR, and the bool comes back as a COM VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1005)]
		[SpecialName]
		bool get_HasAttributesNamespace([In][MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2101)]
		void Delete();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2102)]
		void SelectOnly();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2103)]
		void ResetToStyle();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2104)]
		void SnapIntoView();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2105)]
		void CenterInView();

		/// <summary>
		/// FHidden only hides the member from type-library browsers; managed code can still call it
		/// like any other member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(2106)]
		void ResetDirty();

		/// <summary>
		/// The result comes back through pVal, which is marshaled as a VARIANT both in and out, so
		/// the caller passes a variable and reads it after the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(2107)]
		void GetToXml([In][Out][MarshalAs(UnmanagedType.Struct)] ref object pVal);

		/// <summary>
		/// The transformation is passed in as a VARIANT value, and the transformed output returns
		/// through the ref VARIANT, as in GetToXml.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(2108)]
		void TransformToXml([In][Out][MarshalAs(UnmanagedType.Struct)] ref object pOutputVal, [In][MarshalAs(UnmanagedType.Struct)] object transformationVal);

		/// <summary>
		/// The same as TransformToXml, except the transformation is named by a URL string instead
		/// of passed as a value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(2109)]
		void TransformWithUrlToXml([In][Out][MarshalAs(UnmanagedType.Struct)] ref object pOutputVal, [In][MarshalAs(UnmanagedType.BStr)] string pTransformationUrl);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2110)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void SetFromXml([In][MarshalAs(UnmanagedType.Struct)] object val);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2111)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void SetFromXmlUrl([In][MarshalAs(UnmanagedType.BStr)] string pUrl);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(2112)]
		void TransformFromXml([In][MarshalAs(UnmanagedType.Struct)] object inputVal, [In][MarshalAs(UnmanagedType.Struct)] object transformationVal);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(2113)]
		void TransformWithUrlFromXml([In][MarshalAs(UnmanagedType.Struct)] object inputVal, [In][MarshalAs(UnmanagedType.BStr)] string pTransformationUrl);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(2114)]
		void TransformWithUrlFromUrlXml([In][MarshalAs(UnmanagedType.BStr)] string pInputUrl, [In][MarshalAs(UnmanagedType.BStr)] string pTransformationUrl);

		/// <summary>
		/// When the caller omits validate, the compiler inserts the declared default of true at the
		/// call site.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2115)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void SetFromXmlString([In][MarshalAs(UnmanagedType.BStr)] string pXml, [In] bool validate = true);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(142001)]
		void SaveToStyle();

		/// <summary>
		/// Omitting includeFiltered makes the compiler pass false. The returned interface pointer
		/// arrives wrapped as a Topics object.
		/// </summary>
		[DispId(37)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Interface)]
		Topics get_CalloutTopics([In] bool includeFiltered = false);

		/// <summary>
		/// All four values are written by the COM side; they are read as two x/y pairs, one for
		/// each numbered end.
		/// </summary>
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetControlPoints(out float xOffset1, out float yOffset1, out float xOffset2, out float yOffset2);

		/// <summary>
		/// Takes the same four values in the same order that GetControlPoints returns, so a read
		/// followed by a write of unchanged values is a round trip.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetControlPoints([In] float xOffset1, [In] float yOffset1, [In] float xOffset2, [In] float yOffset2);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(102)]
		void SetConnection1ToTopic([In][MarshalAs(UnmanagedType.Interface)] Topic pTopic);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(103)]
		void SetConnection1ToBoundary([In][MarshalAs(UnmanagedType.Interface)] Boundary pBoundary);

		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetConnection2ToTopic([In][MarshalAs(UnmanagedType.Interface)] Topic pTopic);

		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetConnection2ToBoundary([In][MarshalAs(UnmanagedType.Interface)] Boundary pBoundary);

		[DispId(52101)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		CustomAttributes GetAttributes([In][MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(52102)]
		bool ContainsAttributesNamespace([In][MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);

		/// <summary>
		/// Uses the same four-float layout as the control-point pair, but for the endpoints.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(201100)]
		void GetEndPoints(out float xOffset1, out float yOffset1, out float xOffset2, out float yOffset2);

		[DispId(201101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetEndPoints([In] float xOffset1, [In] float yOffset1, [In] float xOffset2, [In] float yOffset2);
	}
}
