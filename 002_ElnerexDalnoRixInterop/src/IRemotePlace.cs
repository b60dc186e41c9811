/*
 * Declares three file-transfer calls against a remote place. Each returns an
 * AsyncCallbackOperation object that represents the transfer. Remote files and folders are named
 * by string IDs, and local files by paths.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("9D02B896-DA78-442C-B5EF-B63932E182BC")]
	public interface IRemotePlace
	{
		/// <summary>
		/// Creates a new remote file: pRemoteFolderId chooses the folder, pRemoteFileName names the
		/// file, and pSourceFilePath is the local file it is filled from.
		/// </summary>
		[DispId(222101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AsyncCallbackOperation CreateFileAsync([In][MarshalAs(UnmanagedType.BStr)] string pRemoteFolderId, [In][MarshalAs(UnmanagedType.BStr)] string pRemoteFileName, [In][MarshalAs(UnmanagedType.BStr)] string pSourceFilePath);

		/// <summary>
		/// Writes to a file that already exists, named by pRemoteFileId. If forceUnlock is omitted,
		/// the compiler passes false.
		/// </summary>
		[DispId(222102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AsyncCallbackOperation UploadFileAsync([In][MarshalAs(UnmanagedType.BStr)] string pRemoteFileId, [In][MarshalAs(UnmanagedType.BStr)] string pSourceFilePath, [In] bool forceUnlock = false);

		[DispId(222103)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AsyncCallbackOperation DownloadFileAsync([In][MarshalAs(UnmanagedType.BStr)] string pRemoteFileId, [In][MarshalAs(UnmanagedType.BStr)] string pTargetFilePath);
	}
}
