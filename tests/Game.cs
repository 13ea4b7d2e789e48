using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using WebServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh run of the game in this process, on a web stand-in of its own, as the start runs it.</summary>
public sealed class Game : IDisposable
{
	public readonly WebStandIn Web;
	readonly string prefs = Path.GetTempFileName();

	public Game(string scene = "loginScreen")
	{
		Web = new WebStandIn(FreePort());
		Web.Start();
		File.Delete(prefs);
		Environment.SetEnvironmentVariable("DOMINOES_PREFS", prefs);
		Environment.SetEnvironmentVariable("DOMINOES_WEB", "http://127.0.0.1:" + Web.Port);
		Environment.SetEnvironmentVariable("DOMINOES_PROBE", "127.0.0.1:" + Web.Port);
		Engine.Reset();
		Scenes.Register();
		Engine.LoadNow(scene);
	}

	public static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public static void Press(string target) { Assert.StartsWith("pressed", Program.Press(target)); }

	public static void Until(Func<bool> condition, float seconds = 60f) { Assert.True(Engine.RunUntil(condition, seconds, 1f / 30f, 5)); }

	public void Dispose()
	{
		Web.Stop();
		File.Delete(prefs);
	}
}
