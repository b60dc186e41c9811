/*
 * Lets the host load and unload the add-in. OnConnection builds one FileExplorerComponent around
 * the host application object. OnDisconnection disposes it and clears the reference, so a repeated
 * disconnection does nothing.
 */
using System;
using System.Runtime.InteropServices;
using Extensibility;

namespace Elnerex.WebDAVFileExplorer
{
	/// <summary>
	/// The add-in's entry class, loaded by the host through IDTExtensibility2.
	/// </summary>
	[ComVisible(true)]
	[Guid("5C1B7E2A-3D4F-4A6B-9E8D-1F2A3B4C5D6E")]
	[ProgId("Elnerex.WebDav.FileExplorer")]
	public class Connect : IDTExtensibility2
	{
		private FileExplorerComponent m_component;

		public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
		{
			m_component = new FileExplorerComponent((Application)application);
		}

		public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
		{
			if (m_component != null)
				m_component.Dispose();
			m_component = null;
		}
	}
}
