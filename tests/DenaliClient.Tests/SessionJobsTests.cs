/*
 * Tests Domain's session jobs against a DenaliServer started on a new port for every test and
 * signed into as alice in Research. RecordingDomainHost records each host callback; WaitFor pumps
 * this thread's messages until the named callback has arrived the given number of times, and it
 * fails otherwise. Each job is called in its async and its Sync form, and both report through the
 * same callback, so the second wait asks for count 2. Helpers read and write a user's home
 * straight over SOAP to check what the jobs stored. Teardown stops the domain and server and fails
 * on any OnFatalException.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml.XPath;
using Microsoft.Web.Services3;
using NUnit.Framework;
using Elnerex.Denali.Client.ChannelBase;
using Elnerex.Denali.Client.ChannelBase.Messaging;
using Elnerex.Denali.Server;
using static Elnerex.Denali.Client.Tests.RecordingDomainHost;

namespace Elnerex.Denali.Client.Tests
{
	/// <summary>
	/// Domain's session jobs against the server stand-in, as the host calls them (callbacks
	/// through this thread's message loop); a fresh server per test.
	/// </summary>
	[TestFixture]
	public class SessionJobsTests
	{
		private const string M = "http://schemas.elnerex.com/Denali/Model/2005";
		private DenaliServer _server;
		private RecordingDomainHost _host;
		private Domain _domain;

		[SetUp]
		public void Start()
		{
			string accounts = Path.GetTempFileName();
			// One user per line as name, password and groups; carol is only in Sales, so she is
			// missing from Research's user list and is refused there.
			File.WriteAllText(accounts, "alice:secret:Research,Sales\nbob:builder:Research\ncarol:pw:Sales\n");
			_server = new DenaliServer(accounts);
			// Port 0 lets the system pick a free port; AFailedRequestIsTriedAgain later restarts
			// on _server.Port.
			_server.Start(0);
			_host = new RecordingDomainHost();
			_domain = RecordingDomainHost.StartDomain(_host, _server, "Research", "alice", "secret");
		}

		[TearDown]
		public void Stop()
		{
			// Some tests stop the domain themselves, so it is stopped here only when still live.
			if (!_domain.IsDisposed())
			{
				_domain.Stop(StopUrgency.Default);
			}
			_server.Stop();
			// Checked after shutdown, so a fatal exception in any callback fails a test whose
			// assertions passed.
			Assert.IsEmpty(_host.Named("OnFatalException"));
		}

		private IUser Me()
		{
			_domain.WhoAmISync("me");
			// Takes the first OnWhoAmI call, so Me has to run before any other WhoAmI in a test.
			return (IUser)_host.WaitFor("OnWhoAmI").Args[1];
		}

		private string Soap(string operation)
		{
			return RecordingDomainHost.Soap(_server, operation);
		}

		/// <summary>The stored home (profile root) of a user, as the server answers it.</summary>
		private string Home(IUser user)
		{
			// B64 comes from the static import of RecordingDomainHost; the home is read as the
			// whole root, selected with "*".
			return Soap(string.Format("<m:Retrieve xmlns:m='{0}'><m:From SId='{1}'><m:Root Id='{2}'/><m:Select>*</m:Select></m:From></m:Retrieve>",
				M, user.GetHomeSId(), B64(user.GetHomeGuid())));
		}

		/// <summary>Stores properties into a user's home.</summary>
		private void SetInHome(IUser user, string properties)
		{
			// The properties go into the Profile element as raw XML, so they must use the c and m
			// prefixes declared here.
			Soap(string.Format("<m:Execute xmlns:m='{0}' xmlns:c='http://schemas.elnerex.com/Denali/Core/2005'><m:Set SId='{1}'><m:Root Id='{2}'/>" +
				"<c:Profile m:Id='{2}'>{3}</c:Profile></m:Set></m:Execute>", M, user.GetHomeSId(), B64(user.GetHomeGuid()), properties));
		}

		[Test]
		public void WhoAmIWhoIsAndListUsers()
		{
			_domain.WhoAmI("me");
			RecordingDomainHost.Call call = _host.WaitFor("OnWhoAmI");
			Assert.AreEqual("me", call.Args[0]);
			Assert.AreEqual("alice", ((IUser)call.Args[1]).GetName());
			// User 2 is bob and user 1 alice, in the order of the accounts file.
			_domain.WhoIs("who", 2);
			Assert.AreEqual("bob", ((IUser)_host.WaitFor("OnWhoIs").Args[1]).GetName());
			_domain.WhoIsSync("who", 1);
			Assert.AreEqual("alice", ((IUser)_host.WaitFor("OnWhoIs", 2).Args[1]).GetName());
			_domain.ListUsers("list");
			IUserList users = (IUserList)_host.WaitFor("OnListUsers").Args[1];
			Assert.AreEqual(new[] { "alice", "bob" }, Array.ConvertAll(users.GetArray(), u => u.GetName()));
			_domain.ListUsersSync("list");
			Assert.AreEqual(2, ((IUserList)_host.WaitFor("OnListUsers", 2).Args[1]).GetCount());
		}

		[Test]
		public void ServerTimeAndSystemInformation()
		{
			_domain.ServerTime("t");
			DateTime time = (DateTime)_host.WaitFor("OnServerTime").Args[1];
			// ToUniversalTime keeps a local time from shifting the comparison by the zone offset.
			Assert.Less(Math.Abs((time.ToUniversalTime() - DateTime.UtcNow).TotalMinutes), 1);
			_domain.ServerTimeSync("t");
			_host.WaitFor("OnServerTime", 2);
			_domain.GetSystemInformation("si");
			ISystemInformation information = (ISystemInformation)_host.WaitFor("OnGetSystemInformation").Args[1];
			Assert.AreEqual(DenaliServer.DomainId("Research"), information.GetDomainId());
			Assert.AreEqual(SoapService.MaximumRequestSizeKB, information.GetMaximumRequestSizeKB());
			CollectionAssert.Contains(information.GetOccurrenceTypesList().GetArray(), "Profile");
			_domain.GetSystemInformationSync("si");
			_host.WaitFor("OnGetSystemInformation", 2);
		}

		[Test]
		public void ConfirmAndListOnlinesThenTheChangesSince()
		{
			// The first confirm returns the full list (All), with only alice, id 1, online.
			_domain.ConfirmAndListOnlines("c", true, Guid.NewGuid(), false);
			RecordingDomainHost.Call call = _host.WaitFor("OnConfirmAndListOnlines");
			IOnlineList onlines = (IOnlineList)call.Args[1];
			Assert.AreEqual(OnlineUserListType.All, call.Args[2]);
			Assert.AreEqual(1, onlines.GetCount());
			Assert.AreEqual(1, onlines.GetUserIdAt(0));
			Assert.IsTrue(onlines.GetIsOnlineAt(0));

			RecordingDomainHost bobHost = new RecordingDomainHost();
			Domain bob = RecordingDomainHost.StartDomain(bobHost, _server, "Research", "bob", "builder");
			bob.ConfirmAndListOnlinesSync("c", true, Guid.NewGuid(), false);
			bobHost.WaitFor("OnConfirmAndListOnlines");
			// bob signs on and off between the two lists, so the next list is a Delta that starts
			// with id 2, and the one after it is empty.
			bob.Stop(StopUrgency.Default);

			_domain.ListOnlines("l");
			call = _host.WaitFor("OnListOnlines");
			Assert.AreEqual(OnlineUserListType.Delta, call.Args[2]);
			Assert.AreEqual(2, ((IOnlineList)call.Args[1]).GetUserIdAt(0));
			_domain.ListOnlinesSync("l");
			Assert.AreEqual(0, ((IOnlineList)_host.WaitFor("OnListOnlines", 2).Args[1]).GetCount());
		}

		[Test]
		public void ContinuingAnUnknownOnlineGivesContinueOnlineIdMismatch()
		{
			// The last argument continues an online session that the server never saw: the host
			// gets the mismatch and a list of type Error.
			_domain.ConfirmAndListOnlines("c", true, Guid.NewGuid(), true);
			Assert.AreEqual(ApplicationExceptionType.ContinueOnlineIdMismatch, _host.WaitFor("OnApplicationException").Args[2]);
			Assert.AreEqual(OnlineUserListType.Error, _host.WaitFor("OnConfirmAndListOnlines").Args[2]);
		}

		[Test]
		public void CreateWorkspaceLinksLinksTheWorkspaceIntoEachUsersHome()
		{
			_domain.ListUsersSync(null);
			IUserList users = (IUserList)_host.WaitFor("OnListUsers").Args[1];
			Guid workspace = Guid.NewGuid();
			_domain.CreateWorkspaceLinks("links", workspace, 7, users);
			Assert.AreEqual(workspace, _host.WaitFor("OnCreateWorkspaceLinks").Args[1]);
			// Each home holds a link whose TargetId is the workspace GUID in Base64.
			StringAssert.Contains("m:TargetId=\"" + B64(workspace) + "\"", Home(users.GetAt(0)));
			StringAssert.Contains("m:TargetId=\"" + B64(workspace) + "\"", Home(users.GetAt(1)));
			_domain.CreateWorkspaceLinksSync("links", Guid.NewGuid(), 8, users);
			_host.WaitFor("OnCreateWorkspaceLinks", 2);
		}

		[Test]
		public void CleanIsolatedAndCleanPrivateAndIsolated()
		{
			IUser me = Me();
			// The suffix closes the Index value, so user id 1 gives m:Index='0@1'.
			string suffix = "@" + me.GetId() + "'";
			SetInHome(me, "<c:Note m:Context='isolated' m:Index='0" + suffix + ">mine, isolated</c:Note>" +
				"<c:Note m:Context='private' m:Index='1" + suffix + ">mine, private</c:Note>");
			RootIdentificationList roots = new RootIdentificationList();
			roots.Add(new RootIdentification(me.GetHomeGuid(), me.GetHomeSId()));
			UserList users = new UserList();
			users.Add(me);
			Guid workspace = Guid.NewGuid();

			_domain.CleanIsolated("ci", workspace, 7, roots, users);
			_host.WaitFor("OnCleanIsolated");
			// CleanIsolated removes only the isolated note; the private one goes only with
			// CleanPrivateAndIsolated.
			StringAssert.DoesNotContain("mine, isolated", Home(me));
			StringAssert.Contains("mine, private", Home(me));
			_domain.CleanPrivateAndIsolatedSync("cpi", workspace, 7, roots, users);
			_host.WaitFor("OnCleanPrivateAndIsolated");
			StringAssert.DoesNotContain("mine, private", Home(me));
			_domain.CleanIsolatedSync("ci", workspace, 7, roots, users);
			_domain.CleanPrivateAndIsolated("cpi", workspace, 7, roots, users);
			_host.WaitFor("OnCleanIsolated", 2);
			_host.WaitFor("OnCleanPrivateAndIsolated", 2);
		}

		[Test]
		public void RevertGivesBackAnEarlierVersion()
		{
			IUser me = Me();
			SetInHome(me, "<c:Note>first</c:Note>");
			string first = Home(me);
			// The VId of the first stored version, as Base64 GUID text, which Revert takes back as
			// a Guid.
			string version = System.Text.RegularExpressions.Regex.Match(first, "VId=\"([^\"]+)\"").Groups[1].Value;
			SetInHome(me, "<c:Note>second</c:Note>");
			StringAssert.Contains("second", Home(me));

			_domain.Revert("r", Guid.NewGuid(), 7, me.GetHomeGuid(), me.GetHomeSId(), new Guid(Convert.FromBase64String(version)));
			Assert.AreEqual(me.GetHomeGuid(), _host.WaitFor("OnRevert").Args[1]);
			StringAssert.Contains("first", Home(me));
			_domain.RevertSync("r", Guid.NewGuid(), 7, me.GetHomeGuid(), me.GetHomeSId(), new Guid(Convert.FromBase64String(version)));
			_host.WaitFor("OnRevert", 2);
		}

		[Test]
		public void DeleteAndDeleteWithInheritanceRemoveTheRoot()
		{
			IUser me = Me();
			_domain.WhoIsSync(null, 2);
			IUser bob = (IUser)_host.WaitFor("OnWhoIs").Args[1];
			_domain.Delete("d", me.GetHomeGuid(), me.GetHomeSId());
			Assert.AreEqual(me.GetHomeGuid(), _host.WaitFor("OnDeleted").Args[1]);
			StringAssert.Contains("Exists=\"false\"", Home(me));
			_domain.DeleteWithInheritanceSync("d", bob.GetHomeGuid(), bob.GetHomeSId(), Guid.NewGuid(), 7);
			Assert.AreEqual(bob.GetHomeGuid(), _host.WaitFor("OnDeleted", 2).Args[1]);
			StringAssert.Contains("Exists=\"false\"", Home(bob));
			_domain.DeleteSync("d", me.GetHomeGuid(), me.GetHomeSId());
			_domain.DeleteWithInheritance("d", bob.GetHomeGuid(), bob.GetHomeSId(), Guid.NewGuid(), 7);
			// Four deletes in all; deleting roots that are already gone still calls OnDeleted.
			_host.WaitFor("OnDeleted", 4);
		}

		[Test]
		public void WrongCredentialsReachTheHostAsAccessDenied()
		{
			_domain.Stop(StopUrgency.Default);
			_domain = RecordingDomainHost.StartDomain(_host, _server, "Research", "alice", "wrong");
			_domain.WhoAmI("me");
			// The wrong password is refused at the first request.
			Assert.AreEqual(ApplicationExceptionType.AccessDeniedCredentialsNotValid, _host.WaitFor("OnApplicationException").Args[2]);
			_domain.Stop(StopUrgency.Default);
			_domain = RecordingDomainHost.StartDomain(_host, _server, "Research", "carol", "pw");
			_domain.Delete("d", Guid.NewGuid(), 1);
			// Count 2 because the same host recorded the first domain's exception.
			Assert.AreEqual(ApplicationExceptionType.AccessDenied, _host.WaitFor("OnApplicationException", 2).Args[2]);
		}

		[Test]
		public void AFailedRequestIsTriedAgain()
		{
			IUser me = Me();
			_server.Stop();
			_domain.WhoAmI("me");
			_domain.Delete("d", me.GetHomeGuid(), me.GetHomeSId());
			// Gives both requests time to fail at least once before the server comes back on its
			// old port.
			_host.Pump(500);
			_server.Start(_server.Port);
			// A retried management request answers null first, then the real answer.
			Assert.AreEqual("alice", ((IUser)_host.WaitFor("OnWhoAmI", call => call.Args[1] != null).Args[1]).GetName());
			_host.WaitFor("OnDeleted");
			StringAssert.Contains("Exists=\"false\"", Home(me));
			// Only the delete shows up as a replay; the WhoAmI retry shows up as its null first
			// answer.
			Assert.AreEqual(1, _host.Named("OnReplay").Count, "the data model request is replayed");
			Assert.IsEmpty(_host.Named("OnWebException"));
		}

		[Test]
		public void ARequestThatFailsPastItsRetriesIsReportedToTheHost()
		{
			_server.Stop();
			_domain.WhoAmI("me");
			// With the server never restarted, WhoAmI runs out of retries and the host gets
			// ConnectFailure.
			Assert.AreEqual(MjWebExceptionStatus.ConnectFailure, _host.WaitFor("OnWebException").Args[2]);
		}

		[Test]
		public void ASynchronousRetrieveTriesAgainOnTheSameStackAsLongAsTheHandlerAsks()
		{
			_server.Stop();
			Retriever retriever = new Retriever(new DomainUrlProtocols(_server.DomainUrl("Research")), 1, "RET", _host);
			int failures = 0;
			XPathDocument result = null;
			// A small stack: a retry that took a frame of its own would overflow it long before the last one.
			Thread thread = new Thread(() => result = retriever.Retrieve("<m:Retrieve xmlns:m='" + M + "'/>", (e, state) => ++failures < 3000, null), 256 * 1024);
			thread.Start();
			thread.Join();
			retriever.Dispose(StopUrgency.Default);
			Assert.AreEqual(3000, failures);
			Assert.IsNull(result, "null once the handler declines");
		}

		private class DomainUrlProtocols : IProtocolManager
		{
			private readonly string _url;
			public DomainUrlProtocols(string url) { _url = url; }
			/// <summary>
			/// The cast requires each protocol to be a WebServicesClientProtocol; its Url is the
			/// domain URL plus its own suffix.
			/// </summary>
			public void InitializeProtocol(IProtocol protocol) { ((WebServicesClientProtocol)protocol).Url = _url + "/" + protocol.Suffix; }
		}

		[Test]
		public void DeactivatedJobsWaitForActivateAndStopEndsTheSession()
		{
			_domain.Deactivate();
			_domain.Delete("d", Guid.NewGuid(), 1);
			_host.Pump(500);
			// A deactivated domain holds the job: half a second of pumping brings no OnDeleted,
			// and Activate lets it run.
			Assert.IsEmpty(_host.Named("OnDeleted"));
			_domain.Activate();
			_host.WaitFor("OnDeleted");
			_domain.Reactivate();
			_domain.Delete("d", Guid.NewGuid(), 1);
			_host.WaitFor("OnDeleted", 2);
			_domain.Stop(StopUrgency.Default);
			Assert.IsTrue(_domain.IsDisposed());
		}
	}
}
