/*
 * Declares a dual COM collection interface that supports foreach, plus add, remove and remove-all
 * methods keyed by a style name or a Topic. Enumeration goes through the COM new-enum member,
 * which a custom marshaler turns into a managed IEnumerator. The other methods are forwarded
 * through the vtable in declaration order.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	[Guid("74416CF3-FAE5-45A8-B1D9-D2566994D14F")]
	public interface ITopicStyles : IEnumerable
	{
		/// <summary>
		/// DispId -4 is DISPID_NEWENUM, and new hides IEnumerable.GetEnumerator so foreach uses
		/// this member. The custom marshaler wraps the returned IEnumVARIANT as an IEnumerator, and
		/// FRestricted keeps the member out of scripting views.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[DispId(81100)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void RemoveAll();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(81101)]
		void Remove([MarshalAs(UnmanagedType.BStr)] string pTopicStyleName);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(81102)]
		void RemoveFromTopic([MarshalAs(UnmanagedType.Interface)] Topic pTopic);

		[DispId(81103)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TopicStyle Add([MarshalAs(UnmanagedType.BStr)] string pTopicStyleName);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(81104)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TopicStyle AddFromTopic([MarshalAs(UnmanagedType.Interface)] Topic pTopic);
	}
}
