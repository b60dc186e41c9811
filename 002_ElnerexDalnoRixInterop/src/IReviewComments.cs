/*
 * Declares an enumerable COM collection of review comments that can add a comment, returning the
 * new one, or remove them all.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace Elnerex.DalnoRix.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("020ECC70-EF66-48AC-8EB5-67E077C64671")]
	public interface IReviewComments : IEnumerable
	{
		/// <summary>
		/// DispId -4 with the enumerator marshaler lets foreach walk the COM collection through
		/// IEnumVARIANT.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// Optional with DefaultParameterValue and DateTimeConstant supplies the values the
		/// compiler inserts when pAuthorName or Date is omitted. DateTimeConstant is used because
		/// C# cannot write a DateTime default inline. The date is marshaled to COM as a DATE.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(100)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ReviewComment Add([In][MarshalAs(UnmanagedType.BStr)] string pText, [In][Optional][DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string pAuthorName, [In][Optional][DateTimeConstant(599264352000000000L)] DateTime Date);

		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void RemoveAll();
	}
}
