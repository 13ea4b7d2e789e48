// A plain stand-in for the Photon game server, for local play. This file starts it: port from the
// first argument (default 5055), on 127.0.0.1 only, until the process is killed.
using System;
using System.Threading;

namespace PhotonServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			GameServer server = new GameServer(args.Length > 0 ? int.Parse(args[0]) : 5055);
			server.Start();
			Console.WriteLine("photon stand-in on 127.0.0.1:" + server.Port);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
