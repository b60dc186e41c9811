// Plays the host's part for Elnerex.Denali.Client: configures DenaliApplication (cache and log
// folders), lists the connections of a user from the Denali server's global directory and logs
// in to the first one (who am I, the users, the server time, the system information), then works
// with a workspace and a map there (Workspace.cs).
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Elnerex.Denali.Client;
using Elnerex.Denali.Client.ChannelBase;

namespace Elnerex.Denali.Example
{
	class DirectoryHost : IGlobalDirectoryHost
	{
		public bool Done;
		public IConnection First;

		public void OnGetConnections(IGlobalIdentity identity)
		{
			Console.WriteLine("Connections of the user ({0}):", identity.GetConnectionCount());
			for (int i = 0; i < identity.GetConnectionCount(); i++)
			{
				IConnection connection = identity.GetConnectionAt(i);
				Console.WriteLine("  {0}  {1}  as {2}{3}", connection.GetConnectionName(), connection.GetUrl(),
					connection.GetLoginName(), connection.GetIsOwner() ? " (owner)" : "");
				First = First ?? connection;
			}
			Done = true;
		}

		public void OnWebException(string message) { Console.WriteLine("Web error: " + message); Done = true; }

		public void OnProxyAuthenticationRequired(string message) { Console.WriteLine("Proxy authentication required: " + message); Done = true; }

		public void OnUnauthorizedException(string message) { Console.WriteLine("Unauthorized: " + message); Done = true; }
	}

	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 3)
			{
				Console.Error.WriteLine("usage: DenaliExample.exe <directory url> <user> <password> [work folder]");
				return 2;
			}
			string work = args.Length > 3 ? args[3] : Path.Combine(Path.GetTempPath(), "DenaliExample");

			DenaliApplication application = new DenaliApplication();
			application.SetCacheDirectory(Path.Combine(work, "cache"));
			application.SetExternalBinariesDirectory(Path.Combine(work, "binaries"));
			application.SetLogSettings(Path.Combine(work, "log"), true, true, LogLevel.LogDebug, null, null);
			Console.WriteLine("Cache, binaries and log under " + work);
			Conversion.Run(application);

			DirectoryHost host = new DirectoryHost();
			GlobalDirectory directory = new GlobalDirectory();
			directory.GetConnections(args[0], args[1], args[2], "", "", host);
			// The answers come through this thread's message loop, as in the host.
			while (!host.Done)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			directory.Dispose();
			if (host.First == null)
			{
				return 1;
			}

			// Logs in to the first connection's domain and asks who am I, the users, the server
			// time and the system information; the answers come through this thread's message loop.
			Console.WriteLine("Logging in to " + host.First.GetUrl());
			DomainHost domainHost = new DomainHost();
			Domain domain = new Domain();
			domain.SetDenaliApplication(application);
			domain.SetHost(domainHost);
			domain.SetDomainConnectionSettings(host.First.GetUrl(), host.First.GetLoginName(), host.First.GetPassword(),
				ClientAuthentication.UserName, ClientProxy.None, null, null, null);
			domain.Start(null);
			domain.WhoAmI(null);
			domainHost.WaitFor("OnWhoAmI");
			domain.ListUsers(null);
			domainHost.WaitFor("OnListUsers");
			domain.ServerTime(null);
			domainHost.WaitFor("OnServerTime");
			domain.GetSystemInformation(null);
			domainHost.WaitFor("OnGetSystemInformation");
			Workspace.Run(application, domain, domainHost, host.First);
			domain.Stop(StopUrgency.Default);
			return 0;
		}
	}
}
