// Stands in for the Denali collaboration server (its global directory and its SOAP services):
// a console program that runs DenaliServer on 127.0.0.1 until Enter is pressed or the process ends.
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
			// Without a console (stdin at end, as in the background) it runs until the process is ended.
			if (Console.ReadLine() == null)
			{
				Thread.Sleep(Timeout.Infinite);
			}
			server.Stop();
			return 0;
		}
	}
}
