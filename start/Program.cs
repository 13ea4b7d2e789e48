using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: registers the scenes, loads "loginScreen" and runs the frame loop in real time, 30
/// frames a second. Typed input, one command a line:
///   press Script.Method [argument]   call a public method of a script in the scene, as a button's OnClick does
///   click Path [N]                    fire the UIEventListener.onClick of the (Nth) active object at the end of the path (tiles, board slots, row buttons)
///   look                              print what the screen shows
///   wait Seconds                      hold the next commands back for that long
///   quit
/// </summary>
public static class Program
{
	public static int Main()
	{
		Scenes.Register();
		Engine.LoadNow("loginScreen");
		BlockingCollection<string> input = new BlockingCollection<string>();
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null)
				input.Add(line);
			input.Add("quit");
		}) { IsBackground = true }.Start();
		Stopwatch clock = Stopwatch.StartNew();
		double last = 0, holdUntil = 0;
		while (true)
		{
			double now = clock.Elapsed.TotalSeconds;
			while (now >= holdUntil && input.TryTake(out string line))
			{
				string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
					continue;
				if (words[0] == "quit")
					return 0;
				if (words[0] == "wait")
					holdUntil = now + double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture);
				else
					Console.WriteLine(Command(words[0], words.Length > 1 ? words[1] : null));
			}
			Engine.Frame((float)(now - last));
			last = now;
			Thread.Sleep(Math.Max(0, 33 - (int)((clock.Elapsed.TotalSeconds - now) * 1000)));
		}
	}

	/// <summary>Runs one typed command and tells what it did.</summary>
	public static string Command(string verb, string rest)
	{
		switch (verb)
		{
			case "press": return Press(rest);
			case "click": return Click(rest);
			case "look": return Look();
			default: return "? press Script.Method [argument] | click Object | look | wait Seconds | quit";
		}
	}

	public static string Press(string target)
	{
		string[] parts = (target ?? string.Empty).Split(' ', 2);
		string[] name = parts[0].Split('.');
		if (name.Length != 2)
			return "? press Script.Method [argument]";
		MonoBehaviour script = Engine.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(b => b.GetType().Name == name[0]);
		if (script == null)
			return "no " + name[0] + " in the scene";
		MethodInfo method = script.GetType().GetMethods().FirstOrDefault(m => m.Name == name[1] && m.GetParameters().Length == (parts.Length > 1 ? 1 : 0));
		if (method == null)
			return "no public " + parts[0] + " taking " + (parts.Length > 1 ? "an argument" : "no argument");
		object[] args = parts.Length > 1 ? new object[] { Convert.ChangeType(parts[1], method.GetParameters()[0].ParameterType) } : new object[0];
		Engine.CallMessage(script, method.Name, args.Length > 0 ? args[0] : null);
		return "pressed " + target;
	}

	/// <summary>
	/// Clicks the active object at the end of the path (for example PlayerMe/3 or _places/2) whose
	/// collider takes clicks; a number after the path picks a later one of several such objects.
	/// </summary>
	public static string Click(string path)
	{
		string[] words = (path ?? string.Empty).Split(' ');
		string[] names = words[0].Split('/');
		GameObject go = Engine.AllObjects().Where(g => g.activeInHierarchy && EndsWith(g.transform, names) && (g.GetComponent<BoxCollider>() == null || g.GetComponent<BoxCollider>().enabled)).ElementAtOrDefault(words.Length > 1 ? int.Parse(words[1]) - 1 : 0);
		UIEventListener listener = go == null ? null : go.GetComponent<UIEventListener>();
		if (listener == null || listener.onClick == null)
			return "nothing to click at " + path;
		listener.onClick(go);
		return "clicked " + path;
	}

	static bool EndsWith(Transform t, string[] names)
	{
		for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
			if (t == null || t.name != names[i])
				return false;
		return true;
	}

	/// <summary>What the screen shows: the active objects, with their texts, sprites and pictures.</summary>
	public static string Look()
	{
		StringBuilder screen = new StringBuilder("scene " + Application.loadedLevelName.Replace("\u0010", "\\u0010") + "\n");
		foreach (GameObject root in Engine.AllObjects().Where(g => g.transform.parent == null && g.activeInHierarchy))
			Describe(root.transform, 1, screen);
		return screen.ToString().TrimEnd();
	}

	static void Describe(Transform t, int depth, StringBuilder screen)
	{
		GameObject go = t.gameObject;
		screen.Append(new string(' ', depth * 2)).Append(go.name);
		foreach (Component c in go.GetComponents<Component>())
		{
			switch (c)
			{
				case UILabel l: screen.Append(" \"").Append(l.text).Append('"'); break;
				case UnityEngine.UI.Text x: screen.Append(" \"").Append(x.text).Append('"'); break;
				case UISprite s: screen.Append(" sprite=").Append(s.spriteName); break;
				case UITexture p: screen.Append(" picture=").Append(p.mainTexture == null ? "none" : p.mainTexture.width + "x" + p.mainTexture.height); break;
				case UIProgressBar b: screen.Append(" value=").Append(b.value.ToString("F2")); break;
				case UIEventListener _: screen.Append(" [clickable]"); break;
				case SpriteRenderer r: screen.Append(" ").Append(r.sprite == null ? "no sprite" : r.sprite.name); break;
			}
		}
		screen.Append('\n');
		foreach (Transform child in t)
			if (child.gameObject.activeSelf)
				Describe(child, depth + 1, screen);
	}
}
