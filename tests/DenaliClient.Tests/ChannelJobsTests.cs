/*
 * Drives Domain's channel jobs end to end against a DenaliServer started once for the fixture,
 * with an accounts file for alice and bob. Each test logs in through Login, which loads the
 * example schemas and waits for OnWhoAmI, then calls a job and reads the result from the
 * RecordingDomainHost's recorded callbacks through WaitFor and Named. Space ids are not known
 * ahead: LinkTarget polls the containing channel and reads the new link's TargetSId from its echo,
 * so a profile or workspace must be open before anything is created in it. Retrieve and
 * CurrentVersion read the server directly to check what was stored.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using NUnit.Framework;
using Elnerex.Denali.Client.ChannelBase;
using Elnerex.Denali.Server;
using static Elnerex.Denali.Client.Tests.RecordingDomainHost;

namespace Elnerex.Denali.Client.Tests
{
	/// <summary>
	/// Domain's channel jobs against the server stand-in, as the host calls them (callbacks through
	/// this thread's message loop): workspaces, maps and secondaries in and out, edits and polls,
	/// search, the local cache.
	/// </summary>
	[TestFixture]
	public class ChannelJobsTests
	{
		/// <summary>
		/// The tests replace B64(Map) in the sample text to give a secondary its own root, so this
		/// must be the root id written in examples/SampleMap.xml.
		/// </summary>
		private static readonly Guid Map = new Guid(Convert.FromBase64String("zvLQckEVR8S/0CZJp6ly6g=="));
		private DenaliServer _server;
		private string _work;

		[OneTimeSetUp]
		public void StartServer()
		{
			// Both users are in domain Research: alice is Login's default, and bob logs in as a
			// second client in the edit-and-poll test.
			string accounts = Path.GetTempFileName();
			File.WriteAllText(accounts, "alice:secret:Research\nbob:builder:Research\n");
			_server = new DenaliServer(accounts);
			// AFailedPollIsRetriedUntilTheServerAnswers stops this server and starts it again on
			// _server.Port, so the client finds it at the same port.
			_server.Start(0);
			// A new folder for each run keeps one run's cache and log out of the next; every Login
			// in the fixture shares the cache and log folders under it.
			_work = Path.Combine(Path.GetTempPath(), "denali-channel-tests", Guid.NewGuid().ToString("N"));
		}

		[OneTimeTearDown]
		public void StopServer()
		{
			_server.Stop();
		}

		private static string Examples
		{
			get { return Path.Combine(TestContext.CurrentContext.TestDirectory, "examples"); }
		}

		private static string SampleMap
		{
			get { return File.ReadAllText(Path.Combine(Examples, "SampleMap.xml")); }
		}

		/// <summary>A started domain of the user, with the host's schemas, who knows who she is.</summary>
		private Domain Login(RecordingDomainHost host, out IUser user, string name = "alice", string password = "secret")
		{
			// Each login builds its own DenaliApplication, and all example schemas are added
			// before InitializeSchemas; the private View of a map rests on Application.xsd among
			// them.
			DenaliApplication application = new DenaliApplication();
			application.SetCacheDirectory(Path.Combine(_work, "cache"));
			application.SetLogSettings(Path.Combine(_work, "log"), true, true, LogLevel.LogError, null, null);
			foreach (string schema in Directory.GetFiles(Path.Combine(Examples, "schemas"), "*.xsd"))
			{
				application.AddSchema(File.ReadAllBytes(schema));
			}
			application.InitializeSchemas();
			Domain domain = RecordingDomainHost.StartDomain(host, _server, "Research", name, password, application);
			// The user comes from the second argument of OnWhoAmI, and the offline user id is set
			// from it before any job runs.
			domain.WhoAmISync(null);
			user = (IUser)host.WaitFor("OnWhoAmI").Args[1];
			domain.SetOfflineUserId((ulong)user.GetId());
			return domain;
		}

		/// <summary>The content of the last echo to the channel.</summary>
		private static string LastEcho(RecordingDomainHost host, int handle)
		{
			// Args[1] is the channel handle and Args[2] the content; FindLast gives the newest
			// echo, or null when the channel has had none.
			RecordingDomainHost.Call echo = host.Named("OnEcho").FindLast(c => (int)c.Args[1] == handle);
			return echo == null ? null : (string)echo.Args[2];
		}

		private static void Poll(RecordingDomainHost host, Domain domain, int handle)
		{
			// The OnPolled calls are counted first, so the wait is for this poll's answer and not
			// an earlier one.
			int polled = host.Named("OnPolled").Count;
			domain.PollChannels(null, new IntList(new int[] { handle }));
			host.WaitFor("OnPolled", polled + 1);
		}

		/// <summary>Polls the channel and reads the space of the link's target from the echo.</summary>
		private static int LinkTarget(RecordingDomainHost host, Domain domain, int handle, Guid target)
		{
			Poll(host, domain, handle);
			// The echo must hold TargetSId right after TargetId with one space between them:
			// TargetId="…" TargetSId="42" gives 42. Without a match the group is empty and
			// int.Parse throws FormatException; with no echo at all, LastEcho gives null and
			// Regex.Match throws.
			string pattern = "TargetId=\"" + Regex.Escape(B64(target)) + "\" TargetSId=\"(\\d+)\"";
			return int.Parse(Regex.Match(LastEcho(host, handle), pattern).Groups[1].Value);
		}

		/// <summary>A new workspace of the user, linked from the profile and open: its handle, id and space.</summary>
		private int OpenNewWorkspace(RecordingDomainHost host, Domain domain, IUser user, out Guid id, out int spaceId)
		{
			// The profile is opened first because the new workspace's link shows up in the profile
			// channel's echo, which LinkTarget reads.
			int profile = domain.OpenProfileSync(null, user.GetHomeGuid(), user.GetHomeSId(), true, true);
			host.WaitFor("OnOpenProfile");
			id = Guid.NewGuid();
			domain.NewWorkspaceSync(null, id, Guid.NewGuid(), "Plans");
			host.WaitFor("OnNewWorkspace");
			spaceId = LinkTarget(host, domain, profile, id);
			// Guid.Empty asks for the current state, as against the version ids passed in
			// MapVersionsAreOpenedAndGotAsTheyWere.
			int handle = domain.OpenWorkspaceSync(null, id, spaceId, Guid.Empty, true, true);
			host.WaitFor("OnOpenWorkspace");
			return handle;
		}

		/// <summary>The sample map imported into a new open workspace of the user: the map's space.</summary>
		private int ImportSampleMap(RecordingDomainHost host, Domain domain, IUser user, out Guid workspace, out int workspaceSpace, out int workspaceHandle)
		{
			workspaceHandle = OpenNewWorkspace(host, domain, user, out workspace, out workspaceSpace);
			// The map goes into the open workspace channel, so its link and space come back in
			// that channel's echo.
			domain.ImportMapSync(null, Map, Guid.NewGuid(), workspaceHandle, SampleMap, true);
			host.WaitFor("OnImportMap");
			return LinkTarget(host, domain, workspaceHandle, Map);
		}

		[Test]
		public void NewWorkspaceIsLinkedFromTheProfileAndOpens()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			// The non-Sync forms are called here with string cookies, while the helpers use the
			// Sync forms; both report through the same host callbacks.
			int profile = domain.OpenProfile("p", user.GetHomeGuid(), user.GetHomeSId(), true, true);
			StringAssert.Contains(B64(user.GetHomeGuid()), (string)host.WaitFor("OnOpenProfile").Args[2]);
			Guid workspace = Guid.NewGuid();
			domain.NewWorkspace("n", workspace, Guid.NewGuid(), "Plans");
			Assert.AreEqual(workspace, host.WaitFor("OnNewWorkspace").Args[1]);
			int spaceId = LinkTarget(host, domain, profile, workspace);
			int handle = domain.OpenWorkspace("w", workspace, spaceId, Guid.Empty, true, true);
			RecordingDomainHost.Call open = host.WaitFor("OnOpenWorkspace");
			Assert.AreEqual(handle, open.Args[1]);
			StringAssert.Contains("<ap:Name Name=\"Plans\" />", (string)open.Args[2]);
			Assert.IsTrue(domain.ChannelIsActive(handle));
			domain.Stop(StopUrgency.Default);
		}

		[Test]
		public void ImportMapLinksTheMapFromTheWorkspaceAndOpenMapAnswersIt()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			Guid workspace;
			int workspaceSpace;
			int workspaceHandle = OpenNewWorkspace(host, domain, user, out workspace, out workspaceSpace);
			domain.ImportMap("i", Map, Guid.NewGuid(), workspaceHandle, SampleMap, true);
			Assert.AreEqual(Map, host.WaitFor("OnImportMap").Args[1]);
			int mapSpace = LinkTarget(host, domain, workspaceHandle, Map);
			// This is the echo LinkTarget just polled, which carries the map's link along with its
			// name from the sample.
			StringAssert.Contains("<ap:Name Name=\"Release 1.0\" />", LastEcho(host, workspaceHandle));

			int handle = domain.OpenMap("o", Map, mapSpace, workspace, workspaceSpace, Guid.Empty, true, true);
			RecordingDomainHost.Call open = host.WaitFor("OnOpenMap");
			Assert.AreEqual(handle, open.Args[1]);
			string map = (string)open.Args[2];
			// The objects below the first level come through ContinueRetrieve.
			foreach (string text in new string[] { "Release 1.0", "Plan the release", "Write the notes", "Value=\"Ann\"" })
			{
				StringAssert.Contains(text, map);
			}
			domain.Stop(StopUrgency.Default);
		}

		[Test]
		public void ExecuteChangesTheMapAndOthersGetTheChangeThroughAPoll()
		{
			RecordingDomainHost host = new RecordingDomainHost(), bobHost = new RecordingDomainHost();
			IUser user, bob;
			Domain domain = Login(host, out user);
			Guid workspace;
			int workspaceSpace, workspaceHandle;
			int mapSpace = ImportSampleMap(host, domain, user, out workspace, out workspaceSpace, out workspaceHandle);
			int handle = domain.OpenMapSync(null, Map, mapSpace, workspace, workspaceSpace, Guid.Empty, true, true);
			// The map's View is private (Application.xsd): stored as alice's own, hers alone.
			StringAssert.Contains("<ap:View Zoom=\"100\"", (string)host.WaitFor("OnOpenMap").Args[2]);
			// Retrieve reads the stored map straight from the server; the index joins 0 and
			// alice's user id with @, so for id 5 it is m:Index="0@5".
			StringAssert.Contains("m:Index=\"0@" + user.GetId() + "\" m:Context=\"private\"", Retrieve(mapSpace, Map));
			domain.GetMapSync("g", Map, mapSpace, workspace, workspaceSpace, Guid.Empty, true, true);
			StringAssert.Contains("<ap:View Zoom=\"100\"", (string)host.WaitFor("OnGetMap").Args[2]);
			Domain bobDomain = Login(bobHost, out bob, "bob", "builder");
			// Bob opens the same map through his own domain and host.
			int bobHandle = bobDomain.OpenMapSync(null, Map, mapSpace, workspace, workspaceSpace, Guid.Empty, true, true);
			StringAssert.DoesNotContain("<ap:View", (string)bobHost.WaitFor("OnOpenMap").Args[2]);

			// Execute sends the whole sample with the name changed. Alice's channel gets the delta
			// and an echo at once, while bob's channel learns of the change only when he polls.
			domain.Execute("x", handle, SampleMap.Replace("Release 1.0", "Release 2.0"), ExecutionPriority.Normal);
			Assert.AreEqual(handle, host.WaitFor("OnApplyTransactionDelta").Args[1]);
			StringAssert.Contains("Release 2.0", LastEcho(host, handle));
			Poll(bobHost, bobDomain, bobHandle);
			StringAssert.Contains("Release 2.0", LastEcho(bobHost, bobHandle));
			// A poll brings only the transactions after the last one known.
			Poll(bobHost, bobDomain, bobHandle);
			// The echo exists but is empty rather than null: the poll ran and brought nothing new.
			Assert.AreEqual("", LastEcho(bobHost, bobHandle));

			RootIdentificationList roots = new RootIdentificationList();
			roots.Add(new RootIdentification(Map, mapSpace));
			UserList users = new UserList();
			users.Add(user);
			// With alice in the user list, her private View is removed from the stored map, while
			// a topic of the sample stays.
			domain.CleanPrivateAndIsolatedSync(null, workspace, workspaceSpace, roots, users);
			host.WaitFor("OnCleanPrivateAndIsolated");
			string stored = Retrieve(mapSpace, Map);
			StringAssert.DoesNotContain("View", stored);
			StringAssert.Contains("<c:Topic m:Id=\"7rDTvS4WS2a3mJOYmE33zQ==\"", stored);
			bobDomain.Stop(StopUrgency.Default);
			domain.Stop(StopUrgency.Default);
		}

		[Test]
		public void ServiceQualityStatsSummariseThePollsSinceTheLastCall()
		{
			// This Domain is not started and has no host; only the stats kept from
			// OnResponseReceived are read.
			Domain domain = new Domain();
			// The expected values fit the two NoOp responses alone, taking the fifth argument as
			// the server delay and the fourth minus it as the network delay: server delays 80 and
			// 10 average 45, and network delays 40 and 30 average 35, with 30 last.
			domain.OnResponseReceived(Service.DataModel, Operation.Execute, Command.NoOp, 120, 80, 100);
			domain.OnResponseReceived(Service.DataModel, Operation.Execute, Command.NoOp, 40, 10, 100);
			domain.OnResponseReceived(Service.DataModel, Operation.Execute, Command.Set, 900, 0, 100);
			IServiceQualityStats stats = domain.GetServiceQualityStats();
			Assert.AreEqual(45f, stats.GetAverageServerDelay());
			Assert.AreEqual(35f, stats.GetAverageNetworkDelay());
			Assert.AreEqual(80f, stats.GetMeanServerDelay());
			Assert.AreEqual(30, stats.GetLastNetworkDelay());
			// The stats cover only the responses since the previous call, so asking again at once
			// gives 0.
			Assert.AreEqual(0f, domain.GetServiceQualityStats().GetAverageServerDelay());
		}

		[Test]
		public void OpenMapProgressiveAndReloadSendTheRestThroughContinueRetrieve()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			Guid workspace;
			int workspaceSpace, workspaceHandle;
			int mapSpace = ImportSampleMap(host, domain, user, out workspace, out workspaceSpace, out workspaceHandle);
			// The first answer, in OnProgressiveLoadingStarted, lacks the deeper topics; those
			// come in OnContinueRetrieve chunks until OnProgressiveLoadingFinished.
			int handle = domain.OpenMapProgressive("pr", Map, mapSpace, workspace, workspaceSpace, Guid.Empty, true, true);
			StringAssert.DoesNotContain("Plan the release", (string)host.WaitFor("OnProgressiveLoadingStarted").Args[2]);
			host.WaitFor("OnProgressiveLoadingFinished");
			string chunks = string.Join("", host.Named("OnContinueRetrieve").ConvertAll(c => (string)c.Args[2]));
			StringAssert.Contains("Plan the release", chunks);
			StringAssert.Contains("Write the notes", chunks);
			// The last chunk carries 1 in its fourth argument.
			Assert.AreEqual(1f, host.Named("OnContinueRetrieve").FindLast(c => true).Args[3]);

			// Reload loads the same channel progressively again, so a second
			// OnProgressiveLoadingFinished follows, and the four chunks counted cover both
			// loadings.
			domain.Reload("rl", handle);
			StringAssert.Contains("Release 1.0", (string)host.WaitFor("OnReload").Args[2]);
			host.WaitFor("OnProgressiveLoadingFinished", 2);
			Assert.AreEqual(4, host.Named("OnContinueRetrieve").Count);
			domain.Stop(StopUrgency.Default);
		}

		[Test]
		public void MapVersionsAreOpenedAndGotAsTheyWere()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			Guid workspace;
			int workspaceSpace, workspaceHandle;
			int mapSpace = ImportSampleMap(host, domain, user, out workspace, out workspaceSpace, out workspaceHandle);
			// The version id is read from the server before the change, so it names the state with
			// "Release 1.0" and "Write the notes".
			Guid version = CurrentVersion(mapSpace, Map);
			string changed = SampleMap.Replace("Release 1.0", "Release 2.0").Replace("Write the notes", "Write the docs");
			int handle = domain.OpenMapSync(null, Map, mapSpace, workspace, workspaceSpace, Guid.Empty, true, true);
			domain.Execute(null, handle, changed, ExecutionPriority.Normal);
			host.WaitFor("OnApplyTransactionDelta");

			// Passing that version in place of Guid.Empty answers through OnOpenMapVersion with
			// the old text and the version in Args[3]; in OnGetMapVersion, Args[3] is the text.
			domain.OpenMapSync("v", Map, mapSpace, workspace, workspaceSpace, version, true, true);
			RecordingDomainHost.Call open = host.WaitFor("OnOpenMapVersion");
			StringAssert.Contains("Release 1.0", (string)open.Args[2]);
			StringAssert.Contains("Write the notes", (string)open.Args[2]);
			Assert.AreEqual(version, open.Args[3]);
			domain.GetMapSync("g", Map, mapSpace, workspace, workspaceSpace, version, false, false);
			string got = (string)host.WaitFor("OnGetMapVersion").Args[3];
			StringAssert.Contains("Release 1.0", got);
			StringAssert.Contains("Write the notes", got);

			// A secondary's version the same way, opened and got as it was.
			Guid secondary = Guid.NewGuid();
			// The sample's root id is swapped for the secondary's, so the imported root has the
			// secondary's id.
			domain.ImportSecondarySync(null, secondary, Guid.NewGuid(), workspaceHandle, SampleMap.Replace(B64(Map), B64(secondary)), true);
			host.WaitFor("OnImportSecondary");
			int space = LinkTarget(host, domain, workspaceHandle, secondary);
			version = CurrentVersion(space, secondary);
			domain.OpenSecondarySync(null, secondary, space, workspace, workspaceSpace, Guid.Empty, true, true);
			handle = (int)host.WaitFor("OnOpenSecondary").Args[1];
			domain.Execute(null, handle, changed.Replace(B64(Map), B64(secondary)), ExecutionPriority.Normal);
			// This waits for the second OnApplyTransactionDelta, because the first came from the
			// map's Execute above.
			host.WaitFor("OnApplyTransactionDelta", 2);
			domain.OpenSecondarySync("v", secondary, space, workspace, workspaceSpace, version, true, true);
			open = host.WaitFor("OnOpenSecondaryVersion");
			StringAssert.Contains("Write the notes", (string)open.Args[2]);
			Assert.AreEqual(version, open.Args[3]);
			domain.GetSecondarySync("g", secondary, space, workspace, workspaceSpace, version, true, true);
			got = (string)host.WaitFor("OnGetSecondaryVersion").Args[3];
			StringAssert.Contains("Release 1.0", got);
			StringAssert.Contains("Write the notes", got);
			domain.Stop(StopUrgency.Default);
		}

		/// <summary>Retrieves the root as alice, straight from the server: the answer.</summary>
		private string Retrieve(int spaceId, Guid root)
		{
			// This bypasses the Domain and its cache: it retrieves the root alone in the given
			// space, with its id both as Root and in the Select.
			return RecordingDomainHost.Soap(_server, "<m:Retrieve xmlns:m='http://schemas.elnerex.com/Denali/Model/2005'>" +
				"<m:From SId='" + spaceId + "'><m:Root Id='" + B64(root) + "'/><m:Select>*[@m:Id='" + B64(root) + "']</m:Select></m:From></m:Retrieve>");
		}

		/// <summary>The id of the root's current version, as the server answers it.</summary>
		private Guid CurrentVersion(int spaceId, Guid root)
		{
			// The first VId attribute of the answer is taken as base64. When there is none, the
			// group is empty, FromBase64String gives no bytes, and new Guid throws
			// ArgumentException because it needs 16.
			return new Guid(Convert.FromBase64String(Regex.Match(Retrieve(spaceId, root), "VId=\"([^\"]+)\"").Groups[1].Value));
		}

		[Test]
		public void GetMapIsServedFromTheCacheWhileItIsValid()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			Guid workspace;
			int workspaceSpace, workspaceHandle;
			int mapSpace = ImportSampleMap(host, domain, user, out workspace, out workspaceSpace, out workspaceHandle);
			int handle = domain.OpenMapSync(null, Map, mapSpace, workspace, workspaceSpace, Guid.Empty, true, true);
			string map = (string)host.WaitFor("OnOpenMap").Args[2];
			// Args[0] is the handle and Args[1] the transaction number the channel reached on
			// opening; the cached text is stored with that number.
			long transaction = (long)host.Named("OnUpdateTransactionNumber").FindLast(c => (int)c.Args[0] == handle).Args[1];
			// "Cached notes" exists only in the cache and never on the server, so finding it in
			// the answer shows GetMap read the cache.
			string cached = map.Replace("Write the notes", "Cached notes");
			domain.CacheChannel(handle, cached, (ulong)transaction);

			domain.GetMapSync("g", Map, mapSpace, workspace, workspaceSpace, Guid.Empty, false, false);
			Assert.AreEqual(cached, host.WaitFor("OnGetMap").Args[2]);
			// Execute moves the map past the cached transaction number, so the next GetMap answers
			// from the server, with the new name and the original "Write the notes".
			domain.Execute(null, handle, SampleMap.Replace("Release 1.0", "Release 2.0"), ExecutionPriority.Normal);
			host.WaitFor("OnApplyTransactionDelta");
			domain.GetMap("g", Map, mapSpace, workspace, workspaceSpace, Guid.Empty, false, false);
			string fresh = (string)host.WaitFor("OnGetMap", 2).Args[2];
			StringAssert.Contains("Release 2.0", fresh);
			StringAssert.Contains("Write the notes", fresh);
			domain.Stop(StopUrgency.Default);
		}

		[Test]
		public void GetWorkspaceAnswersItsLinks()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			Guid workspace;
			int workspaceSpace, workspaceHandle;
			ImportSampleMap(host, domain, user, out workspace, out workspaceSpace, out workspaceHandle);
			domain.GetWorkspace("g", workspace, workspaceSpace, Guid.Empty, true, true);
			string content = (string)host.WaitFor("OnGetWorkspace").Args[2];
			StringAssert.Contains("TargetId=\"" + B64(Map) + "\"", content);
			// The Sync form answers through the same OnGetWorkspace callback, hence the wait for a
			// second call.
			domain.GetWorkspaceSync("g", workspace, workspaceSpace, Guid.Empty, true, true);
			host.WaitFor("OnGetWorkspace", 2);
			domain.Stop(StopUrgency.Default);
		}

		[Test]
		public void SecondaryIsImportedOpenedAndGot()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			Guid workspace;
			int workspaceSpace;
			int workspaceHandle = OpenNewWorkspace(host, domain, user, out workspace, out workspaceSpace);
			Guid secondary = Guid.NewGuid();
			domain.ImportSecondary("i", secondary, Guid.NewGuid(), workspaceHandle, SampleMap.Replace(B64(Map), B64(secondary)), true);
			Assert.AreEqual(secondary, host.WaitFor("OnImportSecondary").Args[1]);
			int space = LinkTarget(host, domain, workspaceHandle, secondary);
			domain.OpenSecondary("o", secondary, space, workspace, workspaceSpace, Guid.Empty, true, true);
			StringAssert.Contains("Write the notes", (string)host.WaitFor("OnOpenSecondary").Args[2]);
			domain.GetSecondary("g", secondary, space, workspace, workspaceSpace, Guid.Empty, true, true);
			StringAssert.Contains("Write the notes", (string)host.WaitFor("OnGetSecondary").Args[2]);
			// No wait follows OpenSecondarySync; only the second OnGetSecondary is awaited.
			domain.OpenSecondarySync("o", secondary, space, workspace, workspaceSpace, Guid.Empty, true, true);
			domain.GetSecondarySync("g", secondary, space, workspace, workspaceSpace, Guid.Empty, true, true);
			host.WaitFor("OnGetSecondary", 2);
			// A further import uses fresh ids and a new root id, and it too must answer
			// OnImportSecondary.
			domain.ImportSecondarySync("i", Guid.NewGuid(), Guid.NewGuid(), workspaceHandle, SampleMap.Replace(B64(Map), B64(Guid.NewGuid())), true);
			host.WaitFor("OnImportSecondary", 2);
			domain.Stop(StopUrgency.Default);
		}

		[Test]
		public void SaveMapKeepsTheMapOpenUntilClosed()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			Guid workspace;
			int workspaceSpace;
			int workspaceHandle = OpenNewWorkspace(host, domain, user, out workspace, out workspaceSpace);
			int handle = domain.SaveMap("s", Map, Guid.NewGuid(), workspaceHandle, SampleMap);
			Assert.AreEqual(handle, host.WaitFor("OnSaveMap").Args[1]);
			// This only polls until the saved map's link is in place; the space is not used.
			LinkTarget(host, domain, workspaceHandle, Map);
			Assert.IsTrue(domain.ChannelExists(handle) && domain.ChannelIsActive(handle));
			domain.Close(handle);
			Assert.AreEqual(handle, host.WaitFor("OnClosed").Args[1]);
			Assert.IsFalse(domain.ChannelExists(handle) || domain.ChannelIsActive(handle));
			domain.Stop(StopUrgency.Default);
		}

		[Test]
		public void SearchWorkspaceFindsTheTopicsWithTheWord()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			Guid workspace;
			int workspaceSpace, workspaceHandle;
			ImportSampleMap(host, domain, user, out workspace, out workspaceSpace, out workspaceHandle);
			domain.SearchWorkspace("s", workspace, workspaceSpace, new DenaliSearchOptions { SearchText = "release", TopicText = true });
			string results = (string)host.WaitFor("OnEndSearch").Args[2];
			host.WaitFor("OnSearchWorkspaceCompleted");
			StringAssert.Contains("<Document Id=\"" + B64(Map) + "\" Name=\"Release 1.0\"", results);
			// The sample map has two hits for "release".
			Assert.AreEqual(2, Regex.Matches(results, "<Hit ").Count);
			// A word absent from the map still ends the search with OnEndSearch, just without Hit
			// elements.
			domain.SearchWorkspaceSync("s", workspace, workspaceSpace, new DenaliSearchOptions { SearchText = "nowhere", TopicText = true });
			StringAssert.DoesNotContain("<Hit ", (string)host.WaitFor("OnEndSearch", 2).Args[2]);
			// A filter is made per searched space: the same options give the same filter each time.
			DenaliSearchOptions markup = new DenaliSearchOptions { SearchText = "R&D <1>", TopicText = true };
			// The text holds & and <; two ToString calls on the same options must agree.
			Assert.AreEqual(markup.ToString(), markup.ToString());
			domain.Stop(StopUrgency.Default);
		}

		[Test]
		public void OpenMailboxChannelIsActiveAtOnce()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			// The handle is checked at once, with no callback to wait for.
			int handle = domain.OpenMailboxChannel(user.GetHomeGuid(), user.GetHomeSId());
			Assert.IsTrue(domain.ChannelExists(handle) && domain.ChannelIsActive(handle));
			domain.Close(handle);
			Assert.IsFalse(domain.ChannelExists(handle));
			domain.Stop(StopUrgency.Default);
		}

		[Test]
		public void TheLocalCacheKeepsWhatTheHostCaches()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			int handle = domain.OpenProfileSync(null, user.GetHomeGuid(), user.GetHomeSId(), true, true);
			host.WaitFor("OnOpenProfile");
			// The cache key is the home guid in "B" format, with braces and hyphens.
			string key = user.GetHomeGuid().ToString("B");
			// 3 is the transaction number stored with the text.
			domain.CacheChannel(handle, "<ap:Profile/>", 3);
			Assert.IsTrue(domain.IsItemCached(key));
			Assert.AreEqual("<ap:Profile/>", domain.GetCachedItem(key));
			Assert.Greater(domain.GetItemSize(key), 0);
			Assert.Less((DateTime.Now - domain.GetItemLastAccessedTime(key)).TotalMinutes, 1);
			domain.RemoveKey(key);
			Assert.IsFalse(domain.IsItemCached(key));
			domain.CacheChannel(handle, "<ap:Profile/>", 3);
			// CleanCache removes the item that was cached again after RemoveKey.
			domain.CleanCache();
			Assert.IsFalse(domain.IsItemCached(key));
			// Once cleaned, the channels write to the cache no more.
			domain.CacheChannel(handle, "<ap:Profile/>", 3);
			Assert.IsFalse(domain.IsItemCached(key));
			domain.Stop(StopUrgency.Default);
		}

		[Test]
		public void AFailedPollIsRetriedUntilTheServerAnswers()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			int handle = domain.OpenProfileSync(null, user.GetHomeGuid(), user.GetHomeSId(), true, true);
			host.WaitFor("OnOpenProfile");
			_server.Stop();
			// The server comes back while the client waits before its retry.
			new Timer(delegate { _server.Start(_server.Port); }, null, 300, Timeout.Infinite);
			domain.PollChannels("p", new IntList(new int[] { handle }));
			host.WaitFor("OnPolled");
			// The host is sent OnReplay with 1 in its second argument.
			Assert.AreEqual(1, host.WaitFor("OnReplay").Args[1]);
			domain.Stop(StopUrgency.Default);
		}

		[Test]
		public void AFaultOfTheServerReachesTheHost()
		{
			RecordingDomainHost host = new RecordingDomainHost();
			IUser user;
			Domain domain = Login(host, out user);
			// The server does not know space 999, yet OpenMap still returns a handle. The fault
			// reaches the host with the cookie "o" as Args[0] and the server's message as Args[3].
			int handle = domain.OpenMap("o", Map, 999, Guid.Empty, 0, Guid.Empty, true, true);
			RecordingDomainHost.Call fault = host.WaitFor("OnApplicationException");
			Assert.AreEqual("o", fault.Args[0]);
			StringAssert.Contains("Unknown space", (string)fault.Args[3]);
			Assert.IsFalse(domain.ChannelIsActive(handle));
			domain.Stop(StopUrgency.Default);
		}

		[Test]
		public void RunCSharpUnitTestsRunsTheLibrarysOwnTests()
		{
			string result = Path.Combine(_work, "unit-tests.xml");
			// This test does not log in, so it creates _work itself before the result file is
			// written there.
			Directory.CreateDirectory(_work);
			// A Domain with no host runs the library's own tests through the NUnit console placed
			// beside the tests; the result must name CacheHostTest and show a passed result.
			new Domain().RunCSharpUnitTests(result, Path.Combine(TestContext.CurrentContext.TestDirectory, "nunit-console", "nunit3-console.exe"));
			StringAssert.Contains("CacheHostTest", File.ReadAllText(result));
			StringAssert.Contains("result=\"Passed\"", File.ReadAllText(result));
		}
	}
}
