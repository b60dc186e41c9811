/*
 * Wraps a COM-creatable formula collection, and each extern member forwards to the COM object with
 * the Guid below. AddFormula takes formula text as a BSTR and returns a Formula reference.
 * RemoveFormula drops one entry by int index, RemoveAll empties the collection, and GetEnumerator
 * supports foreach.
 */
namespace Elnerex.DalnoRix.Interop
{
	using Elnerex.DalnoRix.Interop;
	using System;
	using System.Collections;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;

	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("10E6D093-3CAF-443E-914D-1EA58440F624")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class FormulasClass : IFormulas, Formulas, IEnumerable
	{
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IEnumerator GetEnumerator();
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100)]
		public virtual extern Formula AddFormula([MarshalAs(UnmanagedType.BStr), In] string pText);
		/// <summary>
		/// Takes a position rather than a Formula reference. The valid index range is defined by
		/// the COM object.
		/// </summary>
		[DispId(0x65)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveFormula([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x66)]
		public virtual extern void RemoveAll();
	}
}
