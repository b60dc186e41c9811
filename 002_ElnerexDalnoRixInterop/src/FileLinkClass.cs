/*
 * Wraps a COM-creatable link object that implements its own link interfaces and
 * IWorkspaceItemLink. Every member is an extern stub that the runtime forwards to the underlying
 * COM object, so the class keeps no managed state. The public virtual methods carry dispatch ids
 * and serve calls made through FileLink or IFileLink. The explicit IWorkspaceItemLink
 * implementations at the end carry none and serve calls made through that interface. Operations
 * such as Open, CopyTo and CheckIn take an ITeamApplicationAsyncHost plus a ClientState value and
 * pass both straight to the COM object.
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
	[Guid("7332C952-E4CC-4469-822B-9DD485F227B5")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class FileLinkClass : IFileLink, FileLink, IWorkspaceItemLink
	{
		/// <summary>
		/// Pairs with GetAttributes. Both take the same namespace URI, marshaled as a BSTR.
		/// </summary>
		[DispId(0x835)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool ContainsAttributesNamespace([MarshalAs(UnmanagedType.BStr), In] string NamespaceUri);
		[DispId(0x836)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Delete();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x837)]
		public virtual extern void Destroy();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x838)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CustomAttributes GetAttributes([MarshalAs(UnmanagedType.BStr), In] string NamespaceUri);
		/// <summary>
		/// ClientState is marshaled as a VARIANT, so it must be a type that converts to one, or
		/// null. Visible defaults to true, and the compiler inserts that value at the call site
		/// when the argument is omitted.
		/// </summary>
		[DispId(0x839)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Open([MarshalAs(UnmanagedType.Interface), In] ITeamApplicationAsyncHost pHost, [In, MarshalAs(UnmanagedType.Struct)] object ClientState, [In] bool Visible = true);
		[DispId(0x83a)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Undelete();
		/// <summary>
		/// CopyTo, MoveTo and ShareWith share one shape. Each takes a destination WorkspaceLink
		/// passed as an interface pointer, then the same host and client-state pair that Open
		/// takes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x83b)]
		public virtual extern void CopyTo([MarshalAs(UnmanagedType.Interface), In] WorkspaceLink pWorkspaceLink, [MarshalAs(UnmanagedType.Interface), In] ITeamApplicationAsyncHost pHost, [MarshalAs(UnmanagedType.Struct), In] object ClientState);
		[DispId(0x83c)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MoveTo([MarshalAs(UnmanagedType.Interface), In] WorkspaceLink pWorkspaceLink, [MarshalAs(UnmanagedType.Interface), In] ITeamApplicationAsyncHost pHost, [In, MarshalAs(UnmanagedType.Struct)] object ClientState);
		[DispId(0x83d)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ShareWith([In, MarshalAs(UnmanagedType.Interface)] WorkspaceLink pWorkspaceLink, [In, MarshalAs(UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [MarshalAs(UnmanagedType.Struct), In] object ClientState);
		/// <summary>
		/// The check-in family (CheckIn, CheckOut, DiscardCheckout and CheckOutAndOpen) uses
		/// dispatch ids from 100 upward. These are separate from the 0x835 range used by the
		/// workspace-item members above.
		/// </summary>
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CheckIn([MarshalAs(UnmanagedType.Interface), In] ITeamApplicationAsyncHost pHost, [MarshalAs(UnmanagedType.Struct), In] object ClientState);
		[DispId(0x65)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CheckOut([MarshalAs(UnmanagedType.Interface), In] ITeamApplicationAsyncHost pHost, [In, MarshalAs(UnmanagedType.Struct)] object ClientState);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x66)]
		public virtual extern void DiscardCheckout([In, MarshalAs(UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [In, MarshalAs(UnmanagedType.Struct)] object ClientState);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x67)]
		public virtual extern void CheckOutAndOpen([In, MarshalAs(UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [In, MarshalAs(UnmanagedType.Struct)] object ClientState);
		/// <summary>
		/// Explicit IWorkspaceItemLink implementation, reached only through a reference typed as
		/// that interface. As a separate extern stub, it is bound through the interface rather than
		/// through the public method of the same name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern bool IWorkspaceItemLink.ContainsAttributesNamespace([In, MarshalAs(UnmanagedType.BStr)] string NamespaceUri);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IWorkspaceItemLink.Delete();
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IWorkspaceItemLink.Destroy();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern CustomAttributes IWorkspaceItemLink.GetAttributes([In, MarshalAs(UnmanagedType.BStr)] string NamespaceUri);
		/// <summary>
		/// Repeats the Visible = true default, but C# ignores defaults on explicit implementations.
		/// Calls through IWorkspaceItemLink take the default from the interface declaration
		/// instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IWorkspaceItemLink.Open([In, MarshalAs(UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [MarshalAs(UnmanagedType.Struct), In] object ClientState, [In] bool Visible = true);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IWorkspaceItemLink.Undelete();
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IWorkspaceItemLink.CopyTo([In, MarshalAs(UnmanagedType.Interface)] WorkspaceLink pWorkspaceLink, [MarshalAs(UnmanagedType.Interface), In] ITeamApplicationAsyncHost pHost, [In, MarshalAs(UnmanagedType.Struct)] object ClientState);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IWorkspaceItemLink.MoveTo([MarshalAs(UnmanagedType.Interface), In] WorkspaceLink pWorkspaceLink, [MarshalAs(UnmanagedType.Interface), In] ITeamApplicationAsyncHost pHost, [MarshalAs(UnmanagedType.Struct), In] object ClientState);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IWorkspaceItemLink.ShareWith([In, MarshalAs(UnmanagedType.Interface)] WorkspaceLink pWorkspaceLink, [In, MarshalAs(UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [MarshalAs(UnmanagedType.Struct), In] object ClientState);
	}
}
