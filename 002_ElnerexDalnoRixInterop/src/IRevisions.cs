/*
 * Declares an enumerable COM collection of revisions. It can create a revision with comments, or
 * look one up either by a string revision ID or by an integer version number; each call returns a
 * wrapped Revision.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace Elnerex.DalnoRix.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("8736E1E6-C66E-4CFB-AAFF-6A8B0BEBD45B")]
	public interface IRevisions : IEnumerable
	{
		/// <summary>
		/// DispId -4 with the enumerator marshaler makes foreach walk the COM collection.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// Comments has no default, so every caller must pass it explicitly.
		/// </summary>
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Revision Create([In][MarshalAs(UnmanagedType.BStr)] string Comments);

		/// <summary>
		/// The lookup key is a string ID here, while FindByVersion takes an int, so the two keys
		/// cannot be swapped between the calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(101)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Revision FindByRevisionId([In][MarshalAs(UnmanagedType.BStr)] string revisionId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(102)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Revision FindByVersion([In] int versionNumber);
	}
}
