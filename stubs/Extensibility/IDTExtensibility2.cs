// Stands in for Extensibility.dll (the COM add-in entry interface IDTExtensibility2), which
// no package registry serves. Only the members a host calls on the add-in are declared.
using System;
using System.Runtime.InteropServices;

namespace Extensibility
{
	public enum ext_ConnectMode
	{
		ext_cm_AfterStartup = 0,
		ext_cm_Startup = 1,
	}

	public enum ext_DisconnectMode
	{
		ext_dm_HostShutdown = 0,
		ext_dm_UserClosed = 1,
	}

	[ComVisible(true)]
	[Guid("B65AD801-ABAF-11D0-BB8B-00A0C90F2744")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDTExtensibility2
	{
		/// <summary>The host has loaded the add-in and hands in its application object.</summary>
		void OnConnection([In, MarshalAs(UnmanagedType.IDispatch)] object Application, [In] ext_ConnectMode ConnectMode, [In, MarshalAs(UnmanagedType.IDispatch)] object AddInInst, [In] ref Array custom);

		/// <summary>The host unloads the add-in.</summary>
		void OnDisconnection([In] ext_DisconnectMode RemoveMode, [In] ref Array custom);
	}
}
