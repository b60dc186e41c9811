/*
 * Runs an in-process DenaliServer built from a temporary accounts file, and asks GlobalDirectory
 * for a user's connections with good credentials, a wrong password and no listening server.
 * GetConnections waits until one callback on the recording host sets its event. The field that
 * callback filled shows which outcome came.
 */
using System;
using System.IO;
using System.Threading;
using NUnit.Framework;
using Elnerex.Denali.Server;

namespace Elnerex.Denali.Client.Tests
{
	[TestFixture]
	public class GlobalDirectoryTests
	{
		/// <summary>
		/// Each callback stores its argument and sets Done, so whichever outcome comes first ends
		/// the wait; the proxy callback records nothing.
		/// </summary>
		private class RecordingDirectoryHost : IGlobalDirectoryHost
		{
			public readonly ManualResetEvent Done = new ManualResetEvent(false);
			public IGlobalIdentity Identity;
			public string Unauthorized;
			public string WebError;

			public void OnGetConnections(IGlobalIdentity globalIdentity) { Identity = globalIdentity; Done.Set(); }
			public void OnWebException(string message) { WebError = message; Done.Set(); }
			public void OnProxyAuthenticationRequired(string message) { Done.Set(); }
			public void OnUnauthorizedException(string message) { Unauthorized = message; Done.Set(); }
		}

		private DenaliServer _server;

		[OneTimeSetUp]
		public void StartServer()
		{
			string accounts = Path.GetTempFileName();
			// Each line is name:password:domains; alice has two domains with Research first, which
			// the connection order asserted below relies on.
			File.WriteAllText(accounts, "alice:secret:Research,Sales\nbob:builder:Research\n");
			_server = new DenaliServer(accounts);
			// With port 0, URLs are read back from the server rather than built from constants.
			_server.Start(0);
		}

		[OneTimeTearDown]
		public void StopServer()
		{
			_server.Stop();
		}

		private static RecordingDirectoryHost GetConnections(string url, string user, string password)
		{
			RecordingDirectoryHost host = new RecordingDirectoryHost();
			GlobalDirectory directory = new GlobalDirectory();
			directory.GetConnections(url, user, password, "", "", host);
			// Like the host, this thread runs its message loop while the answer comes.
			DateTime end = DateTime.Now.AddSeconds(20);
			// WaitOne(20) blocks up to 20 ms per round, so messages are pumped about every 20 ms
			// until a callback or the 20-second limit.
			while (!host.Done.WaitOne(20) && DateTime.Now < end)
			{
				System.Windows.Forms.Application.DoEvents();
			}
			// The zero-timeout check makes a timeout fail here rather than later on null fields.
			Assert.IsTrue(host.Done.WaitOne(0), "no callback");
			directory.Dispose();
			return host;
		}

		[Test]
		public void GoodCredentialsGiveTheUsersConnections()
		{
			RecordingDirectoryHost host = GetConnections(_server.DirectoryUrl, "alice", "secret");
			Assert.AreEqual(2, host.Identity.GetConnectionCount());
			IConnection research = host.Identity.GetConnectionAt(0);
			Assert.AreEqual("Research", research.GetConnectionName());
			Assert.AreEqual(_server.DomainUrl("Research"), research.GetUrl());
			Assert.AreEqual("alice", research.GetLoginName());
			Assert.AreEqual(DenaliServer.DomainId("Research"), research.GetId());
			Assert.IsTrue(research.GetIsOwner());
			Assert.AreEqual("Sales", host.Identity.GetConnectionAt(1).GetConnectionName());
			Assert.IsTrue(host.Identity.GetIsActivated());
		}

		[Test]
		public void WrongPasswordGoesToTheUnauthorizedCallback()
		{
			RecordingDirectoryHost host = GetConnections(_server.DirectoryUrl, "alice", "wrong");
			Assert.IsNotNull(host.Unauthorized);
			Assert.IsNull(host.Identity);
		}

		[Test]
		public void NoServerGoesToTheWebExceptionCallback()
		{
			// Port 1 on loopback normally has no listener, so the request fails before any answer.
			RecordingDirectoryHost host = GetConnections("http://127.0.0.1:1/directory", "alice", "secret");
			Assert.IsNotNull(host.WebError);
			Assert.IsNull(host.Identity);
		}
	}
}
