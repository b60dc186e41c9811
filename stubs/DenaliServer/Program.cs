// Stands in for the Denali collaboration server (its global directory and its SOAP services):
// a console program that runs DenaliServer on 127.0.0.1 until the process is ended (Ctrl+C, kill).
using System;
using System.Threading;

namespace Elnerex.Denali.Server
{
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: DenaliServer.exe <port> <accounts file>");
				return 2;
			}
			DenaliServer server = new DenaliServer(args[1]);
			server.Start(int.Parse(args[0]));
			Console.WriteLine("Denali server stand-in on {0} (directory: {1})", server.Url, server.DirectoryUrl);
			// stdin is not read, so the program can run in the background of a terminal.
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
