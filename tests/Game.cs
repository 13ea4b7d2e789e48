/*
 * Builds a fresh run of the game inside the test process. A web server and a Photon game server
 * each start on a free loopback port, and a settings file points Photon at that port. Environment
 * variables send the prefs, the web requests and the probe to these addresses, and then the engine
 * is reset, the scenes are registered and the start scene is loaded. This setup changes
 * process-wide environment variables and engine state, so the assembly turns off parallel tests.
 * Dispose disconnects, stops both servers and deletes the two temp files.
 */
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
	public readonly PhotonServer.GameServer Photon;
	readonly string prefs = Path.GetTempFileName();
	readonly string photonSettings = Path.GetTempFileName();

	public Game(string scene = "loginScreen")
	{
		Web = new WebStandIn(FreePort());
		Web.Start();
		Photon = new PhotonServer.GameServer(FreePort());
		Photon.Start();
		File.WriteAllText(photonSettings, "{\"ServerAddress\":\"127.0.0.1\",\"ServerPort\":" + Photon.Port + "}");
		Environment.SetEnvironmentVariable("PHOTON_SETTINGS", photonSettings);
		// GetTempFileName creates the file, so deleting it starts the run with no saved prefs.
		File.Delete(prefs);
		Environment.SetEnvironmentVariable("DOMINOES_PREFS", prefs);
		Environment.SetEnvironmentVariable("DOMINOES_WEB", "http://127.0.0.1:" + Web.Port);
		Environment.SetEnvironmentVariable("DOMINOES_PROBE", "127.0.0.1:" + Web.Port);
		PhotonNetwork.Disconnect();
		Engine.Reset();
		Scenes.Register();
		Engine.LoadNow(scene);
	}

	public static int FreePort()
	{
		// Binding to port 0 lets the OS pick a free port, which is read back and released before
		// it is returned.
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/// <summary>The first active object at the end of the path, as the start's click finds it.</summary>
	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		return System.Linq.Enumerable.FirstOrDefault(Engine.AllObjects(), g =>
		{
			Transform t = g.transform;
			// Compares names from the last path segment upward through the parents, so
			// "PlayerMe/3" matches an object named 3 whose parent is PlayerMe.
			for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.name != names[i])
					return false;
			return g.activeInHierarchy;
		});
	}

	public static void Press(string target) { Assert.StartsWith("pressed", Program.Press(target)); }

	public static void Until(Func<bool> condition, float seconds = 60f) { Assert.True(Engine.RunUntil(condition, seconds, 1f / 30f, 5)); }

	public void Dispose()
	{
		PhotonNetwork.Disconnect();
		Photon.Stop();
		Web.Stop();
		File.Delete(prefs);
		File.Delete(photonSettings);
	}
}
