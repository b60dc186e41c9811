// The example's workspace steps, as the host: creates a workspace (linked from the user's
// profile), uploads examples/SampleMap.xml into it, opens the map, changes a topic through
// Execute, sees a second session's change through a poll and searches the workspace for a word.
// Each answer is printed by DomainHost.
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.XPath;
using Elnerex.Denali.Client;
using Elnerex.Denali.Client.ChannelBase;

namespace Elnerex.Denali.Example
{
	/// <summary>
	/// Runs the workspace steps of the example on a Domain that is already started. Each request is
	/// followed by WaitFor on the callback name it answers with, so the steps run strictly one
	/// after another. The steps open the profile, create a workspace, find the new workspace's
	/// space by polling the profile (LinkTarget), and open the workspace. Then they import the
	/// sample map and open it the same way, execute an edited copy, let a second session execute
	/// another edit, poll to pick it up, and search.
	/// </summary>
	static class Workspace
	{
		/// <summary>
		/// Four parent folders above the executable's base directory, so the File.ReadAllText below
		/// depends on the build output staying at that depth.
		/// </summary>
		static readonly string SampleMap = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "SampleMap.xml"));

		public static void Run(DenaliApplication application, Domain domain, DomainHost host, IConnection connection)
		{
			Console.WriteLine("Creating the workspace \"Release planning\"");
			// The returned handle is the profile's channel; LinkTarget polls it to learn where the
			// new workspace's link points.
			int profile = domain.OpenProfile(null, host.User.GetHomeGuid(), host.User.GetHomeSId(), true, true);
			host.WaitFor("OnOpenProfile");
			Guid workspace = Guid.NewGuid();
			domain.NewWorkspace(null, workspace, Guid.NewGuid(), "Release planning");
			host.WaitFor("OnNewWorkspace");
			// Must follow OnNewWorkspace, since the link is only in the profile's echo once the
			// workspace exists.
			int workspaceSpace = LinkTarget(domain, host, profile, workspace);
			int workspaceHandle = domain.OpenWorkspace(null, workspace, workspaceSpace, Guid.Empty, true, true);
			host.WaitFor("OnOpenWorkspace");

			Console.WriteLine("Uploading SampleMap.xml into the workspace and opening it");
			string map = File.ReadAllText(SampleMap);
			// The root element's OId attribute holds the Base64 of the Guid bytes; ImportMap,
			// OpenMap and LinkTarget must all use this same id.
			Guid mapId = new Guid(Convert.FromBase64String(new XPathDocument(SampleMap).CreateNavigator().SelectSingleNode("/*/@OId").Value));
			domain.ImportMap(null, mapId, Guid.NewGuid(), workspaceHandle, map, true);
			host.WaitFor("OnImportMap");
			int mapSpace = LinkTarget(domain, host, workspaceHandle, mapId);
			int mapHandle = domain.OpenMap(null, mapId, mapSpace, workspace, workspaceSpace, Guid.Empty, true, true);
			host.WaitFor("OnOpenMap");

			Console.WriteLine("Changing the central topic to \"Release 1.1\" through Execute");
			// Sends the whole map text with every "Release 1.0" replaced, not only the central
			// topic's.
			domain.Execute(null, mapHandle, map.Replace("Release 1.0", "Release 1.1"), ExecutionPriority.Normal);
			host.WaitFor("OnApplyTransactionDelta");

			Console.WriteLine("A second session changes it to \"Release 1.2\"");
			// A separate Domain and host with the same login, reusing mapSpace and workspaceSpace
			// found by the first session; WhoAmI is awaited before OpenMap.
			DomainHost secondHost = new DomainHost();
			Domain second = new Domain();
			second.SetDenaliApplication(application);
			second.SetHost(secondHost);
			second.SetDomainConnectionSettings(connection.GetUrl(), connection.GetLoginName(), connection.GetPassword(),
				ClientAuthentication.UserName, ClientProxy.None, null, null, null);
			second.Start(null);
			second.WhoAmI(null);
			secondHost.WaitFor("OnWhoAmI");
			int secondMap = second.OpenMap(null, mapId, mapSpace, workspace, workspaceSpace, Guid.Empty, true, true);
			secondHost.WaitFor("OnOpenMap");
			second.Execute(null, secondMap, map.Replace("Release 1.0", "Release 1.2"), ExecutionPriority.Normal);
			secondHost.WaitFor("OnApplyTransactionDelta");
			second.Stop(StopUrgency.Default);

			Console.WriteLine("The first session polls its map and sees the change");
			// Only the map's channel is polled, so the second session's change arrives through
			// OnPolled.
			domain.PollChannels(null, new IntList(new int[] { mapHandle }));
			host.WaitFor("OnPolled");

			Console.WriteLine("Searching the workspace for \"release\"");
			domain.SearchWorkspace(null, workspace, workspaceSpace, new DenaliSearchOptions { SearchText = "release", TopicText = true });
			host.WaitFor("OnSearchWorkspaceCompleted");
		}

		/// <summary>Polls the channel; the space of the link's target is in the echo.</summary>
		static int LinkTarget(Domain domain, DomainHost host, int handle, Guid target)
		{
			domain.PollChannels(null, new IntList(new int[] { handle }));
			host.WaitFor("OnPolled");
			string id = Regex.Escape(Convert.ToBase64String(target.ToByteArray()));
			// Escaping matters because Base64 may contain '+', a regex quantifier. The attributes
			// must appear in exactly this order with one space between them. With no match,
			// Groups[1].Value is empty and int.Parse throws FormatException.
			return int.Parse(Regex.Match(host.LastEcho, "TargetId=\"" + id + "\" TargetSId=\"(\\d+)\"").Groups[1].Value);
		}
	}
}
