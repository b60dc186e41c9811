using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Elnerex.DalnoRix.Interop;

namespace Elnerex.WebDAVFileExplorer
{
	internal static class Utility
	{
		public static void HandleError(Exception ex)
		{
			MessageBox.Show(ex.Message, Commons.GetResourceString("fileExplorerCaption"),
				MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>Releases a COM reference; anything else (a managed object, an exception) is left alone.</summary>
		public static void Release(object obj)
		{
			if (obj != null && Marshal.IsComObject(obj))
				Marshal.ReleaseComObject(obj);
		}

		public static void SetHyperlink(Topic topic, string address)
		{
			topic.CreateHyperlink(address);
		}
	}
}
