// A plain in-memory stand-in for the game's web server (the dominosAPI/ and gameAPI/ .php
// endpoints), used to run the game locally. This file starts it: port from the first argument.
using System;
using System.Threading;

namespace WebServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
			WebStandIn server = new WebStandIn(port);
			server.Start();
			Console.WriteLine("web stand-in on http://127.0.0.1:" + port + "/");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
