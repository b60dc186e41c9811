/*
 * Runs the add-in against a live apache2 WebDAV server that is started once for the fixture on a
 * free loopback port and serves files from a root named after that port. StartApache walks up from
 * the test directory to Backend.sln, launches the start script under setsid, and polls the port
 * until it accepts connections. StopApache terminates the server and deletes the root. Tests write
 * files under htdocs with Served, link the central topic to a served URL, insert a topic through
 * the File and Folder command, and compare its children before and after refresh.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using Elnerex.DalnoRix.StandIn;
using NUnit.Framework;

namespace Elnerex.WebDAVFileExplorer.Tests
{
	/// <summary>Against the real apache2 WebDAV server, started from the repo's webdav/start.sh.</summary>
	public class WebDavTests : AddInFixture
	{
		/// <summary>
		/// Shared by all tests in the fixture: set in StartApache and read by StopApache and the
		/// helpers.
		/// </summary>
		private static Process s_apache;
		private static string s_root, s_url;

		[OneTimeSetUp]
		public void StartApache()
		{
			string dir = TestContext.CurrentContext.TestDirectory;
			while (!File.Exists(Path.Combine(dir, "Backend.sln")))
				dir = Path.GetDirectoryName(dir);
			// Binding to port 0 lets the OS pick a free port, which is released at once so the
			// server can bind it.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			s_root = Path.Combine(Path.GetTempPath(), "webdav-" + port);
			s_url = "http://127.0.0.1:" + port + "/";
			// A root left over from an earlier run on the same port is removed first.
			if (Directory.Exists(s_root))
				Directory.Delete(s_root, true);
			// In its own session: apache signals its whole process group when it stops.
			s_apache = Process.Start(new ProcessStartInfo("setsid", string.Format("bash \"{0}\" {1} \"{2}\"",
				Path.Combine(dir, "001_ElnerexWebDAVFileExplorer/webdav/start.sh"), port, s_root)) { UseShellExecute = false });
			// Up to 100 tries spaced 100 ms apart, about 10 seconds in all; the first successful
			// connect returns, and if none succeeds the fixture fails.
			for (int i = 0; i < 100; i++, Thread.Sleep(100))
				try { new TcpClient("127.0.0.1", port).Close(); return; } catch (SocketException) { }
			Assert.Fail("apache2 did not start");
		}

		[OneTimeTearDown]
		public void StopApache()
		{
			// SIGTERM is sent through the kill command, then up to 10 seconds are allowed for the
			// process to exit before the root is deleted.
			Process.Start("kill", "-TERM " + s_apache.Id).WaitForExit();
			s_apache.WaitForExit(10000);
			Directory.Delete(s_root, true);
		}

		/// <summary>
		/// Writes each file into htdocs/folder with its own name as content and returns that
		/// directory; the folder must already exist, because only files are created here.
		/// </summary>
		private static string Served(string folder, params string[] files)
		{
			string dir = Path.Combine(s_root, "htdocs", folder);
			foreach (string file in files)
				File.WriteAllText(Path.Combine(dir, file), file);
			return dir;
		}

		/// <summary>
		/// The central topic is linked before the command runs so that the new topic targets that
		/// URL; the helper returns null when the command leaves no subtopic.
		/// </summary>
		private HostTopic InsertUnderLink(string link, params string[] answers)
		{
			m_map.CentralTopic.CreateHyperlink(link);
			Click("File and Folder", answers);
			return m_map.CentralTopic.m_subTopics.SingleOrDefault();
		}

		[Test]
		public void LinkedParentMirrorsServedFolderAndRefreshSyncs()
		{
			string dir = Served("dav", "a.txt", "b.txt");
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			HostTopic topic = InsertUnderLink(s_url + "dav/", "press Yes");
			// Folders come first, so index 1 is a.txt, and its link is the folder URL with the
			// file name appended.
			Assert.That(Children(topic), Is.EqualTo(new[] { "sub/", "a.txt", "b.txt" }));
			Assert.That(topic.m_subTopics[1].Hyperlink.Address, Is.EqualTo(s_url + "dav/a.txt"));

			File.Delete(Path.Combine(dir, "a.txt"));
			Served("dav", "c.txt");
			Refresh(topic);
			Assert.That(Children(topic), Is.EqualTo(new[] { "sub/", "b.txt", "c.txt" }));
		}

		[Test]
		public void NotWebDavShowsErrorAndRemovesTopic()
		{
			// The plain path is expected not to be a WebDAV folder, so after Yes an error needs OK
			// and no topic remains.
			Assert.That(InsertUnderLink(s_url + "plain/", "press Yes", "press OK"), Is.Null);
		}

		[Test]
		public void DigestFolderAsksForCredentialsOnce()
		{
			Served("secure", "s.txt");
			// Credentials are answered only here; Refresh is given no answer, so the credentials
			// from insertion must still work.
			HostTopic topic = InsertUnderLink(s_url + "secure/", "press Yes", "type webdav | secret");
			Assert.That(Children(topic), Is.EqualTo(new[] { "s.txt" }));
			Served("secure", "t.txt");
			Refresh(topic);
			Assert.That(Children(topic), Is.EqualTo(new[] { "s.txt", "t.txt" }));
		}
	}
}
