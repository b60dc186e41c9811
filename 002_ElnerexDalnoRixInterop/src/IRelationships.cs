/*
 * Declares a COM collection of relationships that managed code can walk with foreach. Three Add
 * methods each create a relationship attached to a topic, a boundary or a background object, and
 * return it with optional callout text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
	[ComImport]
	[Guid("71CFA1E3-EB54-43CA-99BF-38546FB09580")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IRelationships : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard COM enumerator ID. The custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator, and 'new' replaces IEnumerable.GetEnumerator, so foreach
		/// walks the COM collection.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// An omitted pCalloutText is filled in by the compiler with the declared default. The new
		/// relationship returns as a wrapped interface.
		/// </summary>
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Relationship AddToTopic([In][MarshalAs(UnmanagedType.Interface)] Topic pTopic, [In][MarshalAs(UnmanagedType.BStr)] string pCalloutText = "");

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(101)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Relationship AddToBoundary([In][MarshalAs(UnmanagedType.Interface)] Boundary pBoundary, [In][MarshalAs(UnmanagedType.BStr)] string pCalloutText = "");

		[DispId(211101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Relationship AddToBackgroundObject([In][MarshalAs(UnmanagedType.Interface)] BackgroundObject pBackgroundObject, [In][MarshalAs(UnmanagedType.BStr)] string pCalloutText = "");
	}
}
