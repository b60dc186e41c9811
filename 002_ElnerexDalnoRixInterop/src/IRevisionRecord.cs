/*
 * Declares a read-only COM record with details of one revision: validity flags, user name and
 * e-mail, and a timestamp. Each property has only a getter, dispatched to the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("7BE6E9E0-0BD3-4CC7-858F-6373F6DF6AEE")]
	public interface IRevisionRecord
	{
		/// <summary>
		/// The DispId appears on both the property and its getter, so late-bound and early-bound
		/// access resolve to the same member.
		/// </summary>
		[DispId(21)]
		bool IsValid
		{
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[DispId(240001)]
		bool IsRevisionNull
		{
			[DispId(240001)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// The name arrives as a BSTR and is converted to a managed string.
		/// </summary>
		[DispId(240002)]
		string UserName
		{
			[DispId(240002)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(240003)]
		string UserEmail
		{
			[DispId(240003)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The timestamp is marshaled from a COM DATE into a managed DateTime.
		/// </summary>
		[DispId(240004)]
		DateTime DateTime
		{
			[DispId(240004)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}
	}
}
