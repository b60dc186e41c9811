using System;
using System.IO;
using NUnit.Framework;
using Elnerex.Denali.Client.ChannelBase;
using Elnerex.Denali.Server;

namespace Elnerex.Denali.Client.Tests
{
	[TestFixture]
	public class ChannelJobsTests
	{
		private DenaliServer _server;

		[OneTimeSetUp]
		public void StartServer()
		{
			string accounts = Path.GetTempFileName();
			File.WriteAllText(accounts, "alice:secret:Research,Sales\nbob:builder:Research\n");
			_server = new DenaliServer(accounts);
			_server.Start(0);
		}

		[OneTimeTearDown]
		public void StopServer()
		{
			_server.Stop();
		}

		/// <summary>A started domain of the user (the host's schemas loaded), who knows who she is.</summary>
		private Domain Login(RecordingDomainHost host, out IUser user, string name = "alice", string password = "secret")
		{
			DenaliApplication application = new DenaliApplication();
			string work = Path.Combine(Path.GetTempPath(), "denali-channel-tests", name);
			application.SetCacheDirectory(Path.Combine(work, "cache"));
			application.SetExternalBinariesDirectory(Path.Combine(work, "binaries"));
			application.SetLogSettings(Path.Combine(work, "log"), true, true, LogLevel.LogDebug, null, null);
			foreach (string schema in Directory.GetFiles(Path.Combine(Examples, "schemas"), "*.xsd"))
			{
				application.AddSchema(File.ReadAllBytes(schema));
			}
			application.InitializeSchemas();
			Domain domain = new Domain();
			domain.SetDenaliApplication(application);
			domain.SetHost(host);
			domain.SetDomainConnectionSettings(_server.DomainUrl("Research"), name, password, ClientAuthentication.UserName, ClientProxy.None, null, null, null);
			domain.Start(null);
			domain.WhoAmI(null);
			user = (IUser)host.WaitFor("OnWhoAmI").Args[1];
			return domain;
		}

		private static string Examples
		{
			get { return Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../../../examples")); }
		}

		[Test]
		public void OpenProfileAnswersTheUsersProfile()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			int handle = domain.OpenProfileSync("p", user.GetHomeGuid(), user.GetHomeSId(), true, true);
			RecordingDomainHost.Call open = host.WaitFor("OnOpenProfile");
			Console.WriteLine(string.Join("\n", host.Calls));
			Assert.AreEqual(handle, open.Args[1]);
			StringAssert.Contains(Convert.ToBase64String(user.GetHomeGuid().ToByteArray()), (string)open.Args[2]);
			Assert.IsTrue(domain.ChannelIsActive(handle));
			domain.Stop(StopUrgency.Default);
		}

		[Test]
		public void NewWorkspaceCreatesItAndLinksItFromTheProfile()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			int profile = domain.OpenProfileSync("p", user.GetHomeGuid(), user.GetHomeSId(), true, true);
			host.WaitFor("OnOpenProfile");
			Guid workspace = Guid.NewGuid();
			domain.NewWorkspaceSync("n", workspace, Guid.NewGuid(), "Plans");
			Assert.AreEqual(workspace, host.WaitFor("OnNewWorkspace").Args[1]);
			domain.PollChannels("poll", new IntList(new int[] { profile }));
			host.WaitFor("OnPolled");
			Console.WriteLine(string.Join("\n", host.Calls));
			domain.Stop(StopUrgency.Default);
		}

		/// <summary>A new workspace of the user, linked from the profile and open: its handle; its id and space.</summary>
		private int OpenNewWorkspace(RecordingDomainHost host, Domain domain, IUser user, out Guid id, out int spaceId)
		{
			int profile = domain.OpenProfileSync(null, user.GetHomeGuid(), user.GetHomeSId(), true, true);
			host.WaitFor("OnOpenProfile");
			id = Guid.NewGuid();
			domain.NewWorkspaceSync(null, id, Guid.NewGuid(), "Plans");
			host.WaitFor("OnNewWorkspace");
			spaceId = LinkTarget(host, domain, profile, id);
			int handle = domain.OpenWorkspaceSync(null, id, spaceId, Guid.Empty, true, true);
			host.WaitFor("OnOpenWorkspace");
			return handle;
		}

		/// <summary>Polls the channel and reads the space of the link target from the echo.</summary>
		private static int LinkTarget(RecordingDomainHost host, Domain domain, int handle, Guid target)
		{
			int polled = host.Named("OnPolled").Count;
			domain.PollChannels(null, new IntList(new int[] { handle }));
			host.WaitFor("OnPolled", polled + 1);
			string echo = (string)host.Named("OnEcho").FindLast(c => (int)c.Args[1] == handle).Args[2];
			string id = System.Text.RegularExpressions.Regex.Escape(Convert.ToBase64String(target.ToByteArray()));
			return int.Parse(System.Text.RegularExpressions.Regex.Match(echo, "TargetId=\"" + id + "\" TargetSId=\"(\\d+)\"").Groups[1].Value);
		}

		private static string SampleMap
		{
			get { return File.ReadAllText(Path.Combine(Examples, "SampleMap.xml")); }
		}

		private static readonly Guid Map = new Guid(Convert.FromBase64String("zvLQckEVR8S/0CZJp6ly6g=="));

		/// <summary>The sample map imported into a new open workspace of the user: the map's space.</summary>
		private int ImportSampleMap(RecordingDomainHost host, Domain domain, IUser user, out Guid workspace, out int workspaceSpace, out int workspaceHandle)
		{
			workspaceHandle = OpenNewWorkspace(host, domain, user, out workspace, out workspaceSpace);
			domain.ImportMapSync(null, Map, Guid.NewGuid(), workspaceHandle, SampleMap, true);
			host.WaitFor("OnImportMap");
			return LinkTarget(host, domain, workspaceHandle, Map);
		}

		[Test]
		public void Scratch()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			Guid workspace;
			int workspaceSpace, workspaceHandle;
			int mapSpace = ImportSampleMap(host, domain, user, out workspace, out workspaceSpace, out workspaceHandle);
			int n = host.Calls.Count;
			int progressive = domain.OpenMapProgressive("pr", Map, mapSpace, workspace, workspaceSpace, Guid.Empty, true, true);
			host.WaitFor("OnProgressiveLoadingFinished");
			domain.Reload("rl", progressive);
			host.WaitFor("OnProgressiveLoadingFinished", 2);
			domain.GetMapSync("gm", Map, mapSpace, workspace, workspaceSpace, Guid.Empty, false, false);
			host.WaitFor("OnGetMap");
			domain.GetWorkspaceSync("gw", workspace, workspaceSpace, Guid.Empty, false, false);
			host.WaitFor("OnGetWorkspace");
			DenaliSearchOptions options = new DenaliSearchOptions();
			Console.WriteLine(string.Join("\n", host.Calls.GetRange(n, host.Calls.Count - n)));
			domain.Stop(StopUrgency.Default);
		}

		[Test]
		public void ImportMapStoresTheMapAndLinksItFromTheWorkspace()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			Guid workspace;
			int spaceId;
			int handle = OpenNewWorkspace(host, domain, user, out workspace, out spaceId);
			Guid map = new Guid(Convert.FromBase64String("zvLQckEVR8S/0CZJp6ly6g=="));
			domain.ImportMapSync("i", map, Guid.NewGuid(), handle, SampleMap, true);
			host.WaitFor("OnImportMap");
			int mapSpace = LinkTarget(host, domain, handle, map);
			int mapHandle = domain.OpenMapSync("o", map, mapSpace, workspace, spaceId, Guid.Empty, true, true);
			host.WaitFor("OnOpenMap");
			RecordingDomainHost bobHost = new RecordingDomainHost();
			IUser bob;
			Domain bobDomain = Login(bobHost, out bob, "bob", "builder");
			int bobMap = bobDomain.OpenMapSync("o", map, mapSpace, workspace, spaceId, Guid.Empty, true, true);
			bobHost.WaitFor("OnOpenMap");
			domain.Execute("x", mapHandle, SampleMap.Replace("Release 1.0", "Release 2.0"), ExecutionPriority.Normal);
			host.WaitFor("OnApplyTransactionDelta");
			bobDomain.PollChannels("b", new IntList(new int[] { bobMap }));
			bobHost.WaitFor("OnPolled");
			Console.WriteLine(string.Join("\n", bobHost.Calls));
			Console.WriteLine(domain.GetServiceQualityStats().GetAverageServerDelay() + " " + bobDomain.GetServiceQualityStats().GetAverageServerDelay()+ " " + bobDomain.GetServiceQualityStats().GetAverageServerDelay());
			Console.WriteLine(string.Join("\n", host.Calls));
			domain.Stop(StopUrgency.Default);
		}
	}
}
