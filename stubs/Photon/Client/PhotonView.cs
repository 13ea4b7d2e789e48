// A plain stand-in for PUN classic's client (Photon Unity Networking), talking to the game-server
// stand-in in stubs/Photon/Server: PhotonView and its RPCs. An RPC runs the methods marked
// [UnityEngine.RPC] with that name and number of parameters on the MonoBehaviours of the view's
// GameObject; on other clients it runs on the view with the same viewID in their loaded scene.
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

public class PhotonView : UnityEngine.MonoBehaviour
{
	public int viewID;

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		PhotonNetwork.RPC(this, methodName, target, parameters ?? new object[0]);
	}

	/// <summary>
	/// Always ends in "(scene)"; PUN adds that only when the view belongs to the loaded scene
	/// rather than to an instantiated object.
	/// </summary>
	public override string ToString() { return "View (" + viewID + ") on " + name + " (scene)"; }

	/// <summary>Runs an RPC here, as the client that receives it does.</summary>
	internal void Execute(string method, object[] args)
	{
		bool found = false;
		foreach (UnityEngine.MonoBehaviour b in GetComponents<UnityEngine.MonoBehaviour>())
		{
			// Matches by name and parameter count only; PUN also compares the argument types with
			// the parameter types before it calls a method.
			MethodInfo m = Find(b.GetType(), method, args.Length);
			if (m == null)
				continue;
			found = true;
			try { m.Invoke(b, args); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				Debug.LogException(e);
			}
		}
		if (!found)
			Debug.LogError("PhotonView with ID " + viewID + " has no method \"" + method + "\" marked with the [PunRPC](C#) or @PunRPC(JS) property! Args: " + string.Join(", ", args.Select(a => a == null ? "null" : a.GetType().Name)));
	}

	static MethodInfo Find(Type type, string method, int count)
	{
		for (Type t = type; t != null && t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (m.Name == method && m.GetParameters().Length == count && m.IsDefined(typeof(RPC), true))
					return m;
		return null;
	}

	internal static void Receive(int viewId, string method, object[] args)
	{
		PhotonView view = Engine.AllObjects().SelectMany(g => g.GetComponents<PhotonView>()).FirstOrDefault(v => v.viewID == viewId);
		if (view == null)
			Debug.LogWarning("Received RPC \"" + method + "\" for viewID " + viewId + " but this PhotonView does not exist!");
		else
			view.Execute(method, args);
	}

	/// <summary>Writes the arguments as a JSON array of {"t": type, "v": value}; throws on a type PUN cannot send either.</summary>
	internal static void WriteArgs(Utf8JsonWriter w, object[] args)
	{
		w.WriteStartArray();
		foreach (object a in args)
		{
			w.WriteStartObject();
			switch (a)
			{
				case null: w.WriteString("t", "n"); break;
				case string s: w.WriteString("t", "s"); w.WriteString("v", s); break;
				case int i: w.WriteString("t", "i"); w.WriteNumber("v", i); break;
				case float f: w.WriteString("t", "f"); w.WriteNumber("v", f); break;
				case bool b: w.WriteString("t", "b"); w.WriteBoolean("v", b); break;
				case byte y: w.WriteString("t", "y"); w.WriteNumber("v", y); break;
				case long l: w.WriteString("t", "l"); w.WriteNumber("v", l); break;
				case double d: w.WriteString("t", "d"); w.WriteNumber("v", d); break;
				case Vector2 v: w.WriteString("t", "v2"); Floats(w, v.x, v.y); break;
				case Vector3 v: w.WriteString("t", "v3"); Floats(w, v.x, v.y, v.z); break;
				case Quaternion q: w.WriteString("t", "q"); Floats(w, q.eulerAngles.x, q.eulerAngles.y, q.eulerAngles.z); break;
				case string[] sa:
					w.WriteString("t", "s[]");
					w.WriteStartArray("v");
					foreach (string s in sa)
						w.WriteStringValue(s);
					w.WriteEndArray();
					break;
				case int[] ia:
					w.WriteString("t", "i[]");
					w.WriteStartArray("v");
					foreach (int i in ia)
						w.WriteNumberValue(i);
					w.WriteEndArray();
					break;
				// Some types that PUN can send, such as byte[], short and Hashtable, throw here.
				default: throw new ArgumentException("cannot serialize(): " + a.GetType());
			}
			w.WriteEndObject();
		}
		w.WriteEndArray();
	}

	static void Floats(Utf8JsonWriter w, params float[] values)
	{
		w.WriteStartArray("v");
		foreach (float f in values)
			w.WriteNumberValue(f);
		w.WriteEndArray();
	}

	internal static object[] ReadArgs(JsonElement args) { return args.EnumerateArray().Select(ReadArg).ToArray(); }

	static object ReadArg(JsonElement a)
	{
		JsonElement v = a.TryGetProperty("v", out JsonElement x) ? x : default;
		switch (a.GetProperty("t").GetString())
		{
			case "s": return v.GetString();
			case "i": return v.GetInt32();
			case "f": return v.GetSingle();
			case "b": return v.GetBoolean();
			case "y": return v.GetByte();
			case "l": return v.GetInt64();
			case "d": return v.GetDouble();
			case "v2": return new Vector2(v[0].GetSingle(), v[1].GetSingle());
			case "v3": return new Vector3(v[0].GetSingle(), v[1].GetSingle(), v[2].GetSingle());
			case "q": return Quaternion.Euler(v[0].GetSingle(), v[1].GetSingle(), v[2].GetSingle());
			case "s[]": return v.EnumerateArray().Select(e => e.GetString()).ToArray();
			case "i[]": return v.EnumerateArray().Select(e => e.GetInt32()).ToArray();
			default: return null;
		}
	}
}
