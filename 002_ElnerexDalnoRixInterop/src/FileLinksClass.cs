/*
 * Wraps a COM-creatable collection of file links. Construction activates the coclass with the Guid
 * below, and each extern member forwards to it. Callers either enumerate all links with foreach or
 * look one up through the two Find methods. Each Find method returns a FileLink interface
 * reference.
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
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("940B73D8-5054-4BBA-A8D3-D5715C69FB3D")]
	[ComImport]
	public class FileLinksClass : IFileLinks, FileLinks, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		public virtual extern IEnumerator GetEnumerator();
		/// <summary>
		/// Looks up by ItemId, while FindByFileLinkId looks up by LinkId, so the two ids are
		/// distinct strings sent as BSTRs. The COM object decides the result for an id that matches
		/// nothing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100)]
		public virtual extern FileLink FindByFileId([In, MarshalAs(UnmanagedType.BStr)] string ItemId);
		[DispId(0x65)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern FileLink FindByFileLinkId([In, MarshalAs(UnmanagedType.BStr)] string LinkId);
	}
}
