/*
 * Implements each IDomainHost callback by appending its name and arguments to a list, so tests can
 * start a Domain against a DenaliServer and then wait for, count or inspect the callbacks it
 * makes. WaitFor and Pump drive Application.DoEvents on the calling thread and re-read the list
 * between rounds. Recording and reading both lock the list. StartDomain wires an application, this
 * host and the server's domain URL into a Domain and starts it. Soap lets a test change server
 * data directly as alice, and B64 gives a Guid's Base64 text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Elnerex.Denali.Client.ChannelBase;
using Elnerex.Denali.Server;
using NUnit.Framework;

namespace Elnerex.Denali.Client.Tests
{
	/// <summary>
	/// An IDomainHost that records each callback (name and arguments) and lets a test pump the
	/// message loop of the thread that started the Domain until a callback comes.
	/// </summary>
	public class RecordingDomainHost : IDomainHost
	{
		/// <summary>
		/// Args keeps the arguments in the callback's own parameter order, so tests pick them by
		/// position.
		/// </summary>
		public class Call
		{
			public string Name;
			public object[] Args;
			/// <summary>
			/// "" + a turns null arguments into empty text instead of throwing; this text feeds the
			/// failure message of WaitFor.
			/// </summary>
			public override string ToString() { return Name + "(" + string.Join(", ", Array.ConvertAll(Args, a => "" + a)) + ")"; }
		}

		/// <summary>
		/// Only added to by this class, never cleared, so counts given to WaitFor include calls
		/// from earlier in the same test.
		/// </summary>
		public readonly List<Call> Calls = new List<Call>();

		private void Record(string name, params object[] args)
		{
			lock (Calls)
			{
				Calls.Add(new Call { Name = name, Args = args });
			}
		}

		/// <summary>The calls of that name so far.</summary>
		public List<Call> Named(string name)
		{
			lock (Calls)
			{
				// FindAll returns a new list, so callers can filter it after the lock is released.
				return Calls.FindAll(c => c.Name == name);
			}
		}

		/// <summary>Pumps this thread's messages until the count-th call of that name (1 = the first) comes; fails after the timeout.</summary>
		public Call WaitFor(string name, int count = 1, int timeoutSeconds = 30)
		{
			// A predicate that accepts any call makes the count cover all calls of the name.
			return WaitFor(name, call => true, count, timeoutSeconds);
		}

		/// <summary>Pumps this thread's messages until the count-th call of that name that matches comes.</summary>
		public Call WaitFor(string name, Predicate<Call> match, int count = 1, int timeoutSeconds = 30)
		{
			DateTime end = DateTime.Now.AddSeconds(timeoutSeconds);
			// The list is filtered afresh each round, so calls recorded while messages were pumped
			// are seen on the next check.
			while (Named(name).FindAll(match).Count < count)
			{
				// The deadline is checked before pumping, so a wait can overrun by one round; the
				// failure message lists every call recorded so far.
				if (DateTime.Now > end)
				{
					Assert.Fail("no " + name + "; calls: " + string.Join("; ", Calls));
				}
				// DoEvents dispatches queued messages on this thread, and the 10 ms sleep keeps
				// the loop from spinning.
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			// count is 1-based: count 2 returns index 1. The loop only ends once at least count
			// matches exist, so the index is in range.
			return Named(name).FindAll(match)[count - 1];
		}

		/// <summary>Pumps this thread's messages for a while (to let callbacks that shouldn't come, come).</summary>
		public void Pump(int milliseconds)
		{
			// Unlike WaitFor this never fails and always runs the full time, so a test can
			// afterwards assert that a count did not grow.
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		/// <summary>
		/// A Domain for a user of a server stand-in domain, set up and started on this thread
		/// (the host's thread), with the given library or one configured under a temporary folder.
		/// </summary>
		public static Domain StartDomain(RecordingDomainHost host, DenaliServer server, string domain, string user, string password, DenaliApplication application = null)
		{
			// Without a given application, one is built under a fixed temporary folder with cache,
			// binaries and log subfolders, and logging of errors with the third flag set and null
			// category lists.
			if (application == null)
			{
				application = new DenaliApplication();
				string work = Path.Combine(Path.GetTempPath(), "denali-domain-tests");
				application.SetCacheDirectory(Path.Combine(work, "cache"));
				application.SetExternalBinariesDirectory(Path.Combine(work, "binaries"));
				application.SetLogSettings(Path.Combine(work, "log"), true, true, LogLevel.LogError, null, null);
			}
			// The application and host are set before the connection settings and Start; the
			// settings use user-name authentication and no proxy, and the last three are null.
			Domain result = new Domain();
			result.SetDenaliApplication(application);
			result.SetHost(host);
			result.SetDomainConnectionSettings(server.DomainUrl(domain), user, password, ClientAuthentication.UserName, ClientProxy.None, null, null, null);
			result.Start(null);
			return result;
		}

		public static string B64(Guid id)
		{
			// ToByteArray uses the Guid's mixed-endian layout, with the first three fields
			// little-endian, so this text is not Base64 of the digits in ToString order.
			return Convert.ToBase64String(id.ToByteArray());
		}

		/// <summary>Sends one data model operation as alice, straight to the server; returns the answer.</summary>
		public static string Soap(DenaliServer server, string operation)
		{
			// One WebClient per call, disposed after its single request; UploadString posts and
			// throws WebException on an error status, which fails the calling test.
			using (WebClient client = new WebClient())
			{
				// The SOAP 1.2 content type matches the 2003/05 envelope namespace used below.
				client.Headers[HttpRequestHeader.ContentType] = "application/soap+xml; charset=utf-8";
				// The request always goes to the Research domain with alice's credentials in a
				// UsernameToken header; operation is inserted as raw XML, so it must be
				// well-formed on its own.
				return client.UploadString(server.DomainUrl("Research") + "/DataModelService/unt.asmx",
					"<s:Envelope xmlns:s='http://www.w3.org/2003/05/soap-envelope'><s:Header><Security><UsernameToken><Username>alice</Username>" +
					"<Password>secret</Password></UsernameToken></Security></s:Header><s:Body>" + operation + "</s:Body></s:Envelope>");
			}
		}

		/// <summary>
		/// Each callback below only records, with arguments in declaration order, so for most of
		/// them Args[0] is the state given with the request.
		/// </summary>
		public void OnWhoAmI(object state, IUser user) { Record("OnWhoAmI", state, user); }
		public void OnWhoIs(object state, IUser user) { Record("OnWhoIs", state, user); }
		public void OnListUsers(object state, IUserList users) { Record("OnListUsers", state, users); }
		public void OnServerTime(object state, DateTime time) { Record("OnServerTime", state, time); }
		public void OnGetSystemInformation(object state, ISystemInformation systemInformation) { Record("OnGetSystemInformation", state, systemInformation); }
		public void OnIsChangePasswordRequired(object state, bool required) { Record("OnIsChangePasswordRequired", state, required); }
		public void OnChangePassword(object state) { Record("OnChangePassword", state); }
		public void OnConfirmAndListOnlines(object state, IOnlineList onlineList, OnlineUserListType onlineUserListType) { Record("OnConfirmAndListOnlines", state, onlineList, onlineUserListType); }
		public void OnListOnlines(object state, IOnlineList onlineList, OnlineUserListType onlineUserListType) { Record("OnListOnlines", state, onlineList, onlineUserListType); }
		public void OnSaveMap(object state, int channelHandle, string contentXml) { Record("OnSaveMap", state, channelHandle, contentXml); }
		public void OnImportMap(object state, Guid channelId) { Record("OnImportMap", state, channelId); }
		public void OnImportSecondary(object state, Guid channelId) { Record("OnImportSecondary", state, channelId); }
		public void OnNewWorkspace(object state, Guid channelId) { Record("OnNewWorkspace", state, channelId); }
		public void OnOpenMap(object state, int channelHandle, string contentXml) { Record("OnOpenMap", state, channelHandle, contentXml); }
		/// <summary>
		/// Open and loading version callbacks put the version id after the content, but
		/// OnGetMapVersion and OnGetSecondaryVersion put it before the content.
		/// </summary>
		public void OnOpenMapVersion(object state, int channelHandle, string contentXml, Guid versionId) { Record("OnOpenMapVersion", state, channelHandle, contentXml, versionId); }
		public void OnProgressiveLoadingStarted(object state, int channelHandle, string contentXml) { Record("OnProgressiveLoadingStarted", state, channelHandle, contentXml); }
		public void OnVersionProgressiveLoadingStarted(object state, int channelHandle, string contentXml, Guid versionId) { Record("OnVersionProgressiveLoadingStarted", state, channelHandle, contentXml, versionId); }
		/// <summary>
		/// progress is recorded as a float, next to the fragment received.
		/// </summary>
		public void OnContinueRetrieve(object state, int channelHandle, string fragmentXml, float progress) { Record("OnContinueRetrieve", state, channelHandle, fragmentXml, progress); }
		public void OnProgressiveLoadingFinished(object state, int channelHandle) { Record("OnProgressiveLoadingFinished", state, channelHandle); }
		public void OnOpenProfile(object state, int channelHandle, string contentXml) { Record("OnOpenProfile", state, channelHandle, contentXml); }
		public void OnOpenWorkspace(object state, int channelHandle, string contentXml) { Record("OnOpenWorkspace", state, channelHandle, contentXml); }
		public void OnOpenSecondary(object state, int channelHandle, string contentXml) { Record("OnOpenSecondary", state, channelHandle, contentXml); }
		public void OnOpenSecondaryVersion(object state, int channelHandle, string contentXml, Guid versionId) { Record("OnOpenSecondaryVersion", state, channelHandle, contentXml, versionId); }
		public void OnVirusScanInfoFound(object state, Guid channelId, ChannelType channelType, string virusScanInfo) { Record("OnVirusScanInfoFound", state, channelId, channelType, virusScanInfo); }
		public void OnLiveMapVirusScanInfoFound(object state, int handle, string virusScanInfo) { Record("OnLiveMapVirusScanInfoFound", state, handle, virusScanInfo); }
		public void OnGetMap(object state, Guid objectId, string contentXml) { Record("OnGetMap", state, objectId, contentXml); }
		public void OnGetMapVersion(object state, Guid objectId, Guid versionId, string contentXml) { Record("OnGetMapVersion", state, objectId, versionId, contentXml); }
		public void OnGetWorkspace(object state, Guid objectId, string contentXml) { Record("OnGetWorkspace", state, objectId, contentXml); }
		public void OnGetSecondary(object state, Guid objectId, string contentXml) { Record("OnGetSecondary", state, objectId, contentXml); }
		public void OnGetSecondaryVersion(object state, Guid objectId, Guid versionId, string contentXml) { Record("OnGetSecondaryVersion", state, objectId, versionId, contentXml); }
		public void OnPolled(object state, int channelHandle) { Record("OnPolled", state, channelHandle); }
		public void OnApplyTransactionDelta(object state, int channelHandle) { Record("OnApplyTransactionDelta", state, channelHandle); }
		/// <summary>
		/// OnEcho and the channel-state callbacks that follow carry no state, so their Args begin
		/// with the channel type.
		/// </summary>
		public void OnEcho(ChannelType channelType, int handleHandle, string contentXml, long transactionNumber) { Record("OnEcho", channelType, handleHandle, contentXml, transactionNumber); }
		public void OnDeleted(object state, Guid objectId) { Record("OnDeleted", state, objectId); }
		public void OnEndSearch(object state, Guid objectId, string contentXml) { Record("OnEndSearch", state, objectId, contentXml); }
		public void OnSearchWorkspaceCompleted(object state, Guid objectId) { Record("OnSearchWorkspaceCompleted", state, objectId); }
		public void OnReload(object state, int channelHandle, string contentXml) { Record("OnReload", state, channelHandle, contentXml); }
		public void OnRevert(object state, Guid objectId) { Record("OnRevert", state, objectId); }
		public void OnCreateWorkspaceLinks(object state, Guid channelId) { Record("OnCreateWorkspaceLinks", state, channelId); }
		public void OnCleanPrivateAndIsolated(object state) { Record("OnCleanPrivateAndIsolated", state); }
		public void OnCleanIsolated(object state) { Record("OnCleanIsolated", state); }
		public void OnClosed(ChannelType channelType, int channelHandle) { Record("OnClosed", channelType, channelHandle); }
		public void OnActivated(ChannelType channelType, int channelHandle) { Record("OnActivated", channelType, channelHandle); }
		public void OnTrying(ChannelType channelType, int channelHandle) { Record("OnTrying", channelType, channelHandle); }
		public void OnDeactivated(ChannelType channelType, int channelHandle) { Record("OnDeactivated", channelType, channelHandle); }
		public void OnDeactivatedByClose(ChannelType channelType, int channelHandle) { Record("OnDeactivatedByClose", channelType, channelHandle); }
		public void OnDeactivatedByCloseByDelete(ChannelType channelType, int channelHandle) { Record("OnDeactivatedByCloseByDelete", channelType, channelHandle); }
		public void OnClosedByDelete(ChannelType channelType, int channelHandle) { Record("OnClosedByDelete", channelType, channelHandle); }
		public void OnFailed(ChannelType channelType, int channelHandle) { Record("OnFailed", channelType, channelHandle); }
		public void OnRevertHappened(ChannelType channelType, int channelHandle) { Record("OnRevertHappened", channelType, channelHandle); }
		/// <summary>
		/// Here Args begin with the handle, followed by the transaction number as a long.
		/// </summary>
		public void OnUpdateTransactionNumber(int channelHandle, long transactionNumber) { Record("OnUpdateTransactionNumber", channelHandle, transactionNumber); }
		public void OnReplay(object state, int count) { Record("OnReplay", state, count); }
		/// <summary>
		/// The message sits at Args[4] for web exceptions, at Args[3] for application exceptions
		/// and at Args[2] for fatal ones, where the exception type comes last.
		/// </summary>
		public void OnWebException(object state, Guid casuality, MjWebExceptionStatus webExceptionStatus, MjHttpStatusCode statusCode, string message, string stackTrace) { Record("OnWebException", state, casuality, webExceptionStatus, statusCode, message, stackTrace); }
		public void OnApplicationException(object state, Guid casualty, ApplicationExceptionType exceptionType, string message, string stackTrace) { Record("OnApplicationException", state, casualty, exceptionType, message, stackTrace); }
		public void OnFatalException(object state, Guid casuality, string message, string stackTrace, FatalExceptionType exceptionType) { Record("OnFatalException", state, casuality, message, stackTrace, exceptionType); }
	}
}
