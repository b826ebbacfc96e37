// Starts the stand-in for the game's Django server and UniLogin on loopback: dotnet run --project stubs/DjangoServer [-- PORT]
using System;
using System.IO;
using System.Threading;

namespace DjangoServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8000;
			Server server = new Server(Path.Combine(AppContext.BaseDirectory, "seed.json"));
			server.Start(port);
			Console.WriteLine("Server stand-in on http://127.0.0.1:" + port + "/");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
