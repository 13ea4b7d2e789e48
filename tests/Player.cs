using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

/// <summary>Another player: the start run as a process of its own on the test's stand-ins, driven by typed input.</summary>
public sealed class Player : IDisposable
{
	readonly Process process;
	readonly StringBuilder output = new StringBuilder();
	readonly string prefs = Path.GetTempFileName();
	bool disposed;

	public Player(string fbAccount = null)
	{
		File.Delete(prefs);
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Start.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			UseShellExecute = false,
		};
		foreach (string setting in new[] { "DOMINOES_WEB", "DOMINOES_PROBE", "PHOTON_SETTINGS" })
			start.Environment[setting] = Environment.GetEnvironmentVariable(setting);
		start.Environment["DOMINOES_PREFS"] = prefs;
		start.Environment["FB_ACCOUNT"] = fbAccount ?? "";
		process = Process.Start(start);
		process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
		process.BeginOutputReadLine();
	}

	public string Output { get { lock (output) return output.ToString(); } }

	public void Send(string line) { process.StandardInput.WriteLine(line); }

	/// <summary>Waits until the player's output holds the text, the test's frames running meanwhile.</summary>
	public void WaitFor(string text, float seconds = 20f)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (!Output.Contains(text))
		{
			Assert.True(clock.Elapsed.TotalSeconds < seconds, "no \"" + text + "\" in:\n" + Output);
			UnityEngine.Engine.Frame(1f / 30f);
			Thread.Sleep(30);
		}
	}

	/// <summary>Asks for the screen every second until it shows the text.</summary>
	public void LookFor(string text, float seconds = 20f)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (!Output.Contains(text))
		{
			Assert.True(clock.Elapsed.TotalSeconds < seconds, "no \"" + text + "\" in:\n" + Output);
			Send("look");
			WaitFor("scene ", 5f);
			if (!Output.Contains(text))
				lock (output) output.Clear();
		}
	}

	/// <summary>Ends the player's process; once is enough, later calls do nothing.</summary>
	public void Dispose()
	{
		if (disposed)
			return;
		disposed = true;
		if (!process.HasExited)
		{
			process.Kill();
			process.WaitForExit();
		}
		process.Dispose();
		File.Delete(prefs);
	}
}
