/*
 * Declares lookups over remote places, keyed by string IDs. FindRemotePlaceIdByRemoteUrl turns a
 * URL into an ID, which HasRemotePlace and GetRemotePlace accept. The two Is methods answer yes or
 * no for a URL. Its DispIds repeat numbers used on IRemotePlace, which is allowed because DispIds
 * are scoped to one interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("6D048FC4-163E-485C-8784-08D7B76480C9")]
	public interface IRemotePlacesManager
	{
		[DispId(222101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool HasRemotePlace([In][MarshalAs(UnmanagedType.BStr)] string pRemotePlaceId);

		[DispId(222102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string FindRemotePlaceIdByRemoteUrl([In][MarshalAs(UnmanagedType.BStr)] string pRemoteUrl);

		/// <summary>
		/// Returns the place as a wrapped RemotePlace interface; calling HasRemotePlace first lets
		/// a caller test the ID before asking for the place.
		/// </summary>
		[DispId(222103)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RemotePlace GetRemotePlace([In][MarshalAs(UnmanagedType.BStr)] string pRemotePlaceId);

		[DispId(250101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool IsRemotePlaceUrl([In][MarshalAs(UnmanagedType.BStr)] string pUrl);

		[DispId(250102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool IsRemoteMapUrl([In][MarshalAs(UnmanagedType.BStr)] string pUrl);
	}
}
