/*
 * Declares a COM revision object that can be deleted, reverted, or opened through a host interface
 * supplied by the caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("5E93F481-6850-45A0-9CB3-E351239CCD3C")]
	public interface IRevision
	{
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Delete();

		/// <summary>
		/// ClientState is passed through as a VARIANT of any type. If Visible is omitted, the
		/// compiler passes true.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(101)]
		void Open([In][MarshalAs(UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [In][MarshalAs(UnmanagedType.Struct)] object ClientState, [In] bool Visible = true);

		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Revert();
	}
}
