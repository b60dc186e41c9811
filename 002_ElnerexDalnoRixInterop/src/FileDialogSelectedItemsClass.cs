/*
 * Wraps a COM-creatable collection of selected items, and each member forwards to the COM object
 * with the Guid below. Entries can be read by enumeration or by index through get_Url and
 * get_FileName. Both getters return a managed string converted from a BSTR.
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

	[ClassInterface(ClassInterfaceType.None)]
	[Guid("452426AA-D30E-427B-83F0-4DB9D8DBA8D3")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class FileDialogSelectedItemsClass : IFileDialogSelectedItems, FileDialogSelectedItems, IEnumerable
	{
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
		/// <summary>
		/// SpecialName with an index argument marks this as an indexed property getter. C# has no
		/// syntax for that, so callers invoke get_Url(index) as an ordinary method. get_FileName
		/// below works the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(0x3ad69)]
		[SpecialName]
		public virtual extern string get_Url([In] int index);
		[DispId(0x3ad6a)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern string get_FileName([In] int index);
	}
}
