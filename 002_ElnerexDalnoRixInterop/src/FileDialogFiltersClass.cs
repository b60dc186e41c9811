/*
 * Declares a COM-creatable wrapper for a filter collection. Constructing FileDialogFiltersClass
 * activates the coclass with the Guid below, and the runtime forwards each extern member to that
 * object, so the class holds no managed state. Add and Delete change the collection, and
 * GetEnumerator lets C# code walk it with foreach.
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

	[Guid("8BA8CA30-689B-4733-ADF7-B00FF8FB152F")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class FileDialogFiltersClass : IFileDialogFilters, FileDialogFilters, IEnumerable
	{
		/// <summary>
		/// Dispatch id -4 is the standard new-enum id. The custom marshaler turns the returned COM
		/// enumerator into an IEnumerator, and FRestricted hides the member from type-library
		/// browsers.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
		[DispId(100)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern FileDialogFilter Add([In, MarshalAs(UnmanagedType.BStr)] string pDescription, [MarshalAs(UnmanagedType.BStr), In] string pExtensions);
		/// <summary>
		/// Removes an entry by int position rather than by FileDialogFilter reference. The valid
		/// index range is defined by the COM object.
		/// </summary>
		[DispId(0x65)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Delete([In] int index);
	}
}
