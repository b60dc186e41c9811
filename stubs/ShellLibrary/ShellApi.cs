// Stands in for the Windows shell API (shell32 STRRET, SHGDNF, StrRetToBSTR and the desktop
// IShellFolder) that the add-in's ShellLibrary wraps; not present off Windows. Called members only.
using System;
using System.Runtime.InteropServices;

namespace Elnerex.WebDAVFileExplorer.ShellLibrary
{
	public static class ShellApi
	{
		/// <summary>Display name returned by a shell folder.</summary>
		public struct STRRET
		{
			public string cStr;
		}

		[Flags]
		public enum SHGDNF : uint
		{
			NORMAL = 0x0000,
			FORPARSING = 0x8000,
		}

		public static int StrRetToBSTR(ref STRRET pstr, IntPtr pidl, out string pbstrName)
		{
			pbstrName = pstr.cStr;
			return 0;
		}
	}

	/// <summary>The desktop folder: here an item id list (pidl) holds its parsing name as text.</summary>
	public class ShellFolder
	{
		public int GetDisplayNameOf(IntPtr pidl, ShellApi.SHGDNF uFlags, out ShellApi.STRRET pName)
		{
			pName = new ShellApi.STRRET();
			pName.cStr = pidl == IntPtr.Zero ? string.Empty : Marshal.PtrToStringUni(pidl);
			return 0;
		}
	}

	public static class ShellFunctions
	{
		public static ShellFolder GetDesktopFolder()
		{
			return new ShellFolder();
		}
	}
}
