// A small replacement for the iTween plug-in: MoveTo, ScaleTo and ValueTo tweens run by the frame
// loop, Hash and FloatUpdate. Only the members that the game calls.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float start, duration;
	Vector3 from, to;
	Color fromColor, toColor;
	bool local;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		// An odd argument count silently drops the last key here, while iTween logs an error and
		// returns null.
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	/// <summary>Moves the current value toward the target by speed times the frame's time.</summary>
	public static float FloatUpdate(float currentValue, float targetValue, float speed)
	{
		return currentValue + (targetValue - currentValue) * speed * Time.deltaTime;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.start = Time.time;
		t.duration = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
		t.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		Vector3 now = kind == "scale" ? target.transform.localScale : t.local ? target.transform.localPosition : target.transform.position;
		t.from = now;
		t.to = new Vector3(Get(args, "x", now.x), Get(args, "y", now.y), Get(args, "z", now.z));
		if (kind == "value")
		{
			t.fromColor = (Color)args["from"];
			t.toColor = (Color)args["to"];
		}
		t.Apply(0f);
	}

	static float Get(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : otherwise;
	}

	void Update()
	{
		float p = duration <= 0 ? 1f : (Time.time - start) / duration;
		bool pingpong = args.ContainsKey("looptype") && (string)args["looptype"] == "pingpong";
		if (pingpong)
		{
			float cycle = p % 2f;
			Apply(cycle > 1f ? 2f - cycle : cycle);
			return;
		}
		Apply(Mathf.Clamp01(p));
		if (p >= 1f)
			Destroy(this);
	}

	/// <summary>
	/// Progress is applied linearly here and any easetype is ignored, while iTween eases with
	/// easeOutExpo by default.
	/// </summary>
	void Apply(float p)
	{
		if (kind == "value")
		{
			Color c = new Color(Mathf.Lerp(fromColor.r, toColor.r, p), Mathf.Lerp(fromColor.g, toColor.g, p), Mathf.Lerp(fromColor.b, toColor.b, p), Mathf.Lerp(fromColor.a, toColor.a, p));
			if (args.ContainsKey("onupdate"))
				gameObject.SendMessage((string)args["onupdate"], c);
		}
		else if (kind == "scale")
			transform.localScale = Vector3.Lerp(from, to, p);
		else if (local)
			transform.localPosition = Vector3.Lerp(from, to, p);
		else
			transform.position = Vector3.Lerp(from, to, p);
	}
}
