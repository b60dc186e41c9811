// Plays the host's part for a Domain: prints each callback it gets (the users, the time and the
// system information in full) and lets the example wait for one by name.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Elnerex.Denali.Client;
using Elnerex.Denali.Client.ChannelBase;

namespace Elnerex.Denali.Example
{
	/// <summary>
	/// Every callback goes through Print, which records its name in _calls and writes the call with
	/// its arguments to the console, and WaitFor consumes those records. OnWhoAmI and OnEcho also
	/// keep their value in the public fields, so the example can use it after waiting.
	/// </summary>
	class DomainHost : IDomainHost
	{
		/// <summary>
		/// One entry is kept per callback received and not yet waited for, so a name can appear
		/// more than once. The list has no locking, so it must be touched only from the thread that
		/// runs WaitFor.
		/// </summary>
		private readonly List<string> _calls = new List<string>();

		/// <summary>Runs this thread's message loop (where the callbacks come) until the named one has come.</summary>
		public void WaitFor(string name)
		{
			// The wait gives up after 30 seconds of wall-clock time and returns without any error.
			// A callback that never came then shows only as a missing console line or a stale User
			// or LastEcho.
			DateTime end = DateTime.Now.AddSeconds(30);
			// The condition is checked before each pump, so a callback that already arrived lets
			// WaitFor return without pumping any messages.
			while (!_calls.Contains(name) && DateTime.Now < end)
			{
				// DoEvents dispatches pending window messages on this thread, which is where the
				// callbacks run. The 20 ms sleep keeps the loop from spinning the CPU between
				// checks.
				Application.DoEvents();
				Thread.Sleep(20);
			}
			// Remove deletes only the first match. If the same callback came twice, one entry
			// stays, and the next WaitFor for that name returns at once. After a timeout there is
			// no match, and Remove does nothing.
			_calls.Remove(name);
		}

		private void Print(string name, params object[] args)
		{
			// The name is recorded before any argument is described, so WaitFor still sees the
			// call even if describing an argument throws.
			_calls.Add(name);
			List<string> texts = new List<string>();
			foreach (object arg in args)
			{
				texts.Add(Describe(arg));
			}
			// For example, OnPolled with state "x" and handle 3 prints OnPolled(x, 3), and a null
			// argument shows as an empty item between the commas.
			Console.WriteLine("{0}({1})", name, string.Join(", ", texts));
		}

		private static string Describe(object arg)
		{
			// The three casts are tested in the order user, user list, system information, so an
			// object that implements more than one is described by the first match.
			IUser user = arg as IUser;
			IUserList users = arg as IUserList;
			ISystemInformation information = arg as ISystemInformation;
			if (user != null)
			{
				return string.Format("{0} (id {1}, home {2} in space {3})", user.GetName(), user.GetId(), user.GetHomeGuid(), user.GetHomeSId());
			}
			if (users != null)
			{
				// Each user in the list is described with the single-user format, and the results
				// are joined with semicolons; an empty list gives an empty string.
				return string.Join("; ", Array.ConvertAll(users.GetArray(), u => Describe(u)));
			}
			if (information != null)
			{
				// The system information is flattened to one line, with the occurrence type names
				// joined by single spaces.
				return string.Format("domain {0}, server {1}, storage {2} {3}, maximum request {4} KB, root types {5}",
					information.GetDomainId(), information.GetAssemblyVersion(), information.GetDomainStorageProduct(),
					information.GetDomainStorageVersion(), information.GetMaximumRequestSizeKB(),
					string.Join(" ", information.GetOccurrenceTypesList().GetArray()));
			}
			// A DateTime uses the universal sortable "u" pattern. Anything else goes through
			// string concatenation, which turns null into an empty string and calls ToString on
			// the rest, so an enum prints its name and a Guid its dashed form.
			return arg is DateTime ? ((DateTime)arg).ToString("u") : "" + arg;
		}

		/// <summary>The user of the last OnWhoAmI and the content of the last OnEcho.</summary>
		public IUser User;
		public string LastEcho;

		/// <summary>
		/// The user is stored before Print records the call, so User is already set by the time
		/// WaitFor("OnWhoAmI") returns.
		/// </summary>
		public void OnWhoAmI(object state, IUser user) { User = user; Print("OnWhoAmI", state, user); }
		public void OnWhoIs(object state, IUser user) { Print("OnWhoIs", state, user); }
		public void OnListUsers(object state, IUserList users) { Print("OnListUsers", state, users); }
		public void OnServerTime(object state, DateTime time) { Print("OnServerTime", state, time); }
		public void OnGetSystemInformation(object state, ISystemInformation systemInformation) { Print("OnGetSystemInformation", state, systemInformation); }
		public void OnIsChangePasswordRequired(object state, bool required) { Print("OnIsChangePasswordRequired", state, required); }
		public void OnChangePassword(object state) { Print("OnChangePassword", state); }
		/// <summary>
		/// OnlineUserListType prints by name through Describe's fallback, while the online list has
		/// no case of its own and prints whatever its ToString returns.
		/// </summary>
		public void OnConfirmAndListOnlines(object state, IOnlineList onlineList, OnlineUserListType onlineUserListType) { Print("OnConfirmAndListOnlines", state, onlineList, onlineUserListType); }
		public void OnListOnlines(object state, IOnlineList onlineList, OnlineUserListType onlineUserListType) { Print("OnListOnlines", state, onlineList, onlineUserListType); }
		/// <summary>
		/// Content XML is printed in full inside the argument list, so a large map produces a very
		/// long console line.
		/// </summary>
		public void OnSaveMap(object state, int channelHandle, string contentXml) { Print("OnSaveMap", state, channelHandle, contentXml); }
		public void OnImportMap(object state, Guid channelId) { Print("OnImportMap", state, channelId); }
		public void OnImportSecondary(object state, Guid channelId) { Print("OnImportSecondary", state, channelId); }
		public void OnNewWorkspace(object state, Guid channelId) { Print("OnNewWorkspace", state, channelId); }
		public void OnOpenMap(object state, int channelHandle, string contentXml) { Print("OnOpenMap", state, channelHandle, contentXml); }
		public void OnOpenMapVersion(object state, int channelHandle, string contentXml, Guid versionId) { Print("OnOpenMapVersion", state, channelHandle, contentXml, versionId); }
		public void OnProgressiveLoadingStarted(object state, int channelHandle, string contentXml) { Print("OnProgressiveLoadingStarted", state, channelHandle, contentXml); }
		public void OnVersionProgressiveLoadingStarted(object state, int channelHandle, string contentXml, Guid versionId) { Print("OnVersionProgressiveLoadingStarted", state, channelHandle, contentXml, versionId); }
		/// <summary>
		/// progress is a float, so the string concatenation in Describe prints it in the current
		/// culture's number format.
		/// </summary>
		public void OnContinueRetrieve(object state, int channelHandle, string fragmentXml, float progress) { Print("OnContinueRetrieve", state, channelHandle, fragmentXml, progress); }
		public void OnProgressiveLoadingFinished(object state, int channelHandle) { Print("OnProgressiveLoadingFinished", state, channelHandle); }
		public void OnOpenProfile(object state, int channelHandle, string contentXml) { Print("OnOpenProfile", state, channelHandle, contentXml); }
		public void OnOpenWorkspace(object state, int channelHandle, string contentXml) { Print("OnOpenWorkspace", state, channelHandle, contentXml); }
		public void OnOpenSecondary(object state, int channelHandle, string contentXml) { Print("OnOpenSecondary", state, channelHandle, contentXml); }
		public void OnOpenSecondaryVersion(object state, int channelHandle, string contentXml, Guid versionId) { Print("OnOpenSecondaryVersion", state, channelHandle, contentXml, versionId); }
		public void OnVirusScanInfoFound(object state, Guid channelId, ChannelType channelType, string virusScanInfo) { Print("OnVirusScanInfoFound", state, channelId, channelType, virusScanInfo); }
		public void OnLiveMapVirusScanInfoFound(object state, int handle, string virusScanInfo) { Print("OnLiveMapVirusScanInfoFound", state, handle, virusScanInfo); }
		public void OnGetMap(object state, Guid objectId, string contentXml) { Print("OnGetMap", state, objectId, contentXml); }
		public void OnGetMapVersion(object state, Guid objectId, Guid versionId, string contentXml) { Print("OnGetMapVersion", state, objectId, versionId, contentXml); }
		public void OnGetWorkspace(object state, Guid objectId, string contentXml) { Print("OnGetWorkspace", state, objectId, contentXml); }
		public void OnGetSecondary(object state, Guid objectId, string contentXml) { Print("OnGetSecondary", state, objectId, contentXml); }
		public void OnGetSecondaryVersion(object state, Guid objectId, Guid versionId, string contentXml) { Print("OnGetSecondaryVersion", state, objectId, versionId, contentXml); }
		public void OnPolled(object state, int channelHandle) { Print("OnPolled", state, channelHandle); }
		public void OnApplyTransactionDelta(object state, int channelHandle) { Print("OnApplyTransactionDelta", state, channelHandle); }
		/// <summary>
		/// OnEcho has no state argument, so its first printed item is the channel type. LastEcho is
		/// set before Print records the call, so a WaitFor("OnEcho") that returns sees it already
		/// set.
		/// </summary>
		public void OnEcho(ChannelType channelType, int handleHandle, string contentXml, long transactionNumber) { LastEcho = contentXml; Print("OnEcho", channelType, handleHandle, contentXml, transactionNumber); }
		public void OnDeleted(object state, Guid objectId) { Print("OnDeleted", state, objectId); }
		public void OnEndSearch(object state, Guid objectId, string contentXml) { Print("OnEndSearch", state, objectId, contentXml); }
		public void OnSearchWorkspaceCompleted(object state, Guid objectId) { Print("OnSearchWorkspaceCompleted", state, objectId); }
		public void OnReload(object state, int channelHandle, string contentXml) { Print("OnReload", state, channelHandle, contentXml); }
		public void OnRevert(object state, Guid objectId) { Print("OnRevert", state, objectId); }
		public void OnCreateWorkspaceLinks(object state, Guid channelId) { Print("OnCreateWorkspaceLinks", state, channelId); }
		public void OnCleanPrivateAndIsolated(object state) { Print("OnCleanPrivateAndIsolated", state); }
		public void OnCleanIsolated(object state) { Print("OnCleanIsolated", state); }
		/// <summary>
		/// The channel status callbacks from here to OnFailed carry only the channel type and
		/// handle, with no caller state.
		/// </summary>
		public void OnClosed(ChannelType channelType, int channelHandle) { Print("OnClosed", channelType, channelHandle); }
		public void OnActivated(ChannelType channelType, int channelHandle) { Print("OnActivated", channelType, channelHandle); }
		public void OnTrying(ChannelType channelType, int channelHandle) { Print("OnTrying", channelType, channelHandle); }
		public void OnDeactivated(ChannelType channelType, int channelHandle) { Print("OnDeactivated", channelType, channelHandle); }
		public void OnDeactivatedByClose(ChannelType channelType, int channelHandle) { Print("OnDeactivatedByClose", channelType, channelHandle); }
		public void OnDeactivatedByCloseByDelete(ChannelType channelType, int channelHandle) { Print("OnDeactivatedByCloseByDelete", channelType, channelHandle); }
		public void OnClosedByDelete(ChannelType channelType, int channelHandle) { Print("OnClosedByDelete", channelType, channelHandle); }
		public void OnFailed(ChannelType channelType, int channelHandle) { Print("OnFailed", channelType, channelHandle); }
		public void OnRevertHappened(ChannelType channelType, int channelHandle) { Print("OnRevertHappened", channelType, channelHandle); }
		public void OnUpdateTransactionNumber(int channelHandle, long transactionNumber) { Print("OnUpdateTransactionNumber", channelHandle, transactionNumber); }
		public void OnReplay(object state, int count) { Print("OnReplay", state, count); }
		/// <summary>
		/// The exception callbacks are only printed and recorded like the others; nothing is thrown
		/// or stored, so waiting for their names is the only way the example can notice them.
		/// </summary>
		public void OnWebException(object state, Guid casuality, MjWebExceptionStatus webExceptionStatus, MjHttpStatusCode statusCode, string message, string stackTrace) { Print("OnWebException", state, casuality, webExceptionStatus, statusCode, message, stackTrace); }
		public void OnApplicationException(object state, Guid casualty, ApplicationExceptionType exceptionType, string message, string stackTrace) { Print("OnApplicationException", state, casualty, exceptionType, message, stackTrace); }
		/// <summary>
		/// OnFatalException takes its exception type last, unlike OnApplicationException, and Print
		/// keeps that parameter order in the printed line.
		/// </summary>
		public void OnFatalException(object state, Guid casuality, string message, string stackTrace, FatalExceptionType exceptionType) { Print("OnFatalException", state, casuality, message, stackTrace, exceptionType); }
	}
}
