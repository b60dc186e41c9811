/*
 * Wraps a COM-creatable hyperlink object whose methods and properties forward to the COM object
 * with the Guid below. Address is read-only and returned as a managed string from a BSTR, while
 * Absolute can be read and written. Follow, Open and SaveIcon act on the link.
 */
namespace Elnerex.DalnoRix.Interop
{
	using Elnerex.DalnoRix.Interop;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;

	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("1EFE20E2-5E61-4F4B-8809-CB447EE0EC27")]
	[ComImport]
	public class HyperlinkClass : IHyperlink, Hyperlink
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100)]
		public virtual extern void Follow();
		[DispId(0x65)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Delete();
		/// <summary>
		/// pPath is sent as a BSTR, and graphicType selects the MmGraphicType to write.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x2774)]
		public virtual extern void SaveIcon([MarshalAs(UnmanagedType.BStr), In] string pPath, [In] MmGraphicType graphicType);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x30d41)]
		public virtual extern void Open([In] bool allowInterruptionByUi);

		/// <summary>
		/// Declares only a getter, so assigning Address does not compile. The returned BSTR becomes
		/// a managed string.
		/// </summary>
		[DispId(300101)]
		public virtual extern string Address { [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(300102)]
		public virtual extern bool Absolute { get; [param: In] set; }
	}
}
