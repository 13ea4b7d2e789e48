// Stand-in for the Unity engine: the frame loop, scenes, object lifecycle, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public string method;
			public float at;
			public float repeat;
		}

		class Pending
		{
			public Object target;
			public float at;
		}

		internal static List<GameObject> roots = new List<GameObject>();
		internal static bool building, buildingAsset;
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<Pending> destroyQueue = new List<Pending>();
		static readonly Queue<Action> posted = new Queue<Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingScene;
		internal static float time, deltaTime;
		internal static int frameCount;
		public static string loadedLevelName = string.Empty;

		/// <summary>Registers a scene that the start builds in code; its index is the order of registration.</summary>
		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static IEnumerable<string> SceneNames { get { return scenes.Select(s => s.Key); } }
		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		/// <summary>Builds an asset (a prefab) that lives outside every scene and is reached through Resources.Load.</summary>
		public static GameObject BuildAsset(string path, Func<GameObject> build)
		{
			buildingAsset = true;
			try
			{
				GameObject go = build();
				Deserialized(go);
				resources[path] = go;
				return go;
			}
			finally { buildingAsset = false; }
		}
		internal static Object LoadResource(string path) { return resources.TryGetValue(path, out Object o) ? o : null; }

		/// <summary>Runs an action on the frame loop's thread at the start of the next frame.</summary>
		public static void Post(Action a) { lock (posted) posted.Enqueue(a); }

		/// <summary>Forgets every object, scene and resource, for a fresh run in the same process.</summary>
		public static void Reset()
		{
			roots.Clear();
			scenes.Clear();
			resources.Clear();
			destroyQueue.Clear();
			lock (posted) posted.Clear();
			pendingScene = null;
			time = deltaTime = 0f;
			frameCount = 0;
			loadedLevelName = string.Empty;
			PlayerPrefs.Forget();
		}

		public static IEnumerable<GameObject> AllObjects()
		{
			return roots.ToList().SelectMany(r => r.transform.SelfAndDescendants()).Select(t => t.gameObject).Where(g => !g.destroyed);
		}

		public static void LoadLevel(string name)
		{
			if (SceneIndex(name) < 0)
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			pendingScene = name;
		}

		/// <summary>Loads a scene at once, as the first scene of a run is loaded.</summary>
		public static void LoadNow(string name)
		{
			pendingScene = null;
			foreach (GameObject g in roots.Where(r => !r.keepOnLoad).ToList())
				DestroyNow(g);
			loadedLevelName = name;
			building = true;
			try { scenes[SceneIndex(name)].Value(); }
			finally { building = false; }
			foreach (GameObject g in roots.Where(r => !r.keepOnLoad))
				Deserialized(g);
			foreach (GameObject g in roots.ToList().Where(r => !r.keepOnLoad))
				Activated(g, new HashSet<GameObject>());
		}

		/// <summary>As Unity's loading of a scene or prefab does, scripts' public lists and arrays left unset are empty, not null.</summary>
		static void Deserialized(GameObject root)
		{
			foreach (MonoBehaviour b in root.transform.SelfAndDescendants().SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()))
			{
				foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.GetValue(b) == null))
				{
					if (f.FieldType.IsArray)
						f.SetValue(b, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
						f.SetValue(b, Activator.CreateInstance(f.FieldType));
				}
			}
		}

		/// <summary>One frame: posted input, Start, Update, Invoke, coroutines, LateUpdate, then destruction and a pending scene load.</summary>
		public static void Frame(float dt)
		{
			// Only the messages named in the summary are sent; FixedUpdate, OnGUI and physics
			// messages, which Unity sends, never run here.
			frameCount++;
			deltaTime = dt;
			time += dt;
			while (true)
			{
				Action a;
				lock (posted)
				{
					if (posted.Count == 0)
						break;
					a = posted.Dequeue();
				}
				Guard(a);
			}
			List<MonoBehaviour> live = Behaviours().ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started && Runs(b)))
			{
				b.started = true;
				object r = CallMessage(b, "Start", null);
				if (r is IEnumerator e)
					StartCoroutine(b, e, "Start");
			}
			foreach (MonoBehaviour b in live.Where(b => b.started && Runs(b)))
				CallMessage(b, "Update", null);
			foreach (MonoBehaviour b in live.Where(b => !b.destroyed))
			{
				foreach (Invocation i in b.invokes.Where(i => i.at <= time).ToList())
				{
					if (i.repeat < 0)
						b.invokes.Remove(i);
					else
						i.at += Math.Max(i.repeat, 0.0001f);
					CallMessage(b, i.method, null);
				}
			}
			foreach (MonoBehaviour b in live.Where(b => !b.destroyed && b.gameObject.activeInHierarchy))
			{
				foreach (Coroutine c in b.coroutines.ToList())
					Step(b, c);
				b.coroutines.RemoveAll(c => c.done);
			}
			foreach (MonoBehaviour b in live.Where(b => b.started && Runs(b)))
				CallMessage(b, "LateUpdate", null);
			foreach (Pending p in destroyQueue.Where(p => p.at <= time).ToList())
			{
				destroyQueue.Remove(p);
				DestroyNow(p.target);
			}
			if (pendingScene != null)
				LoadNow(pendingScene);
		}

		/// <summary>Runs frames of the given length until the given number of seconds of game time have passed.</summary>
		public static void Run(float seconds, float dt = 1f / 30f, int sleepMs = 0)
		{
			float end = time + seconds;
			while (time < end)
			{
				Frame(dt);
				if (sleepMs > 0)
					Thread.Sleep(sleepMs);
			}
		}

		/// <summary>Runs frames until the condition holds or the seconds of game time run out; true when it holds.</summary>
		public static bool RunUntil(Func<bool> condition, float seconds, float dt = 1f / 30f, int sleepMs = 1)
		{
			float end = time + seconds;
			while (!condition())
			{
				if (time >= end)
					return false;
				Frame(dt);
				if (sleepMs > 0)
					Thread.Sleep(sleepMs);
			}
			return true;
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }
		static IEnumerable<MonoBehaviour> Behaviours() { return AllObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()); }

		internal static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				Debug.LogException(e);
			}
		}

		internal static MethodInfo FindMethod(Type type, string name, int args = -1)
		{
			string key = type.FullName + "." + name + "/" + args;
			lock (methods)
			{
				if (methods.TryGetValue(key, out MethodInfo cached))
					return cached;
				MethodInfo found = null;
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && (args < 0 || m.GetParameters().Length == args || (args == 1 && m.GetParameters().Length == 0)))
						.OrderByDescending(m => m.GetParameters().Length == args).FirstOrDefault();
				methods[key] = found;
				return found;
			}
		}

		/// <summary>Calls a message method by name, private ones too, as Unity does; null when the script has none.</summary>
		public static object CallMessage(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = FindMethod(b.GetType(), name, arg == null ? -1 : 1);
			if (m == null)
				return null;
			object result = null;
			ParameterInfo[] ps = m.GetParameters();
			Guard(() => result = m.Invoke(b, ps.Length == 0 ? new object[0] : new[] { arg }));
			return result;
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour b && !building && c.gameObject.activeInHierarchy)
				Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				CallMessage(b, "Awake", null);
			}
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
				CallMessage(b, "OnEnable", null);
		}

		internal static void Activated(GameObject go) { if (!building) Activated(go, new HashSet<GameObject>()); }
		static void Activated(GameObject go, HashSet<GameObject> seen)
		{
			if (!go.activeInHierarchy || !seen.Add(go))
				return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				Wake(b);
			foreach (Transform c in go.transform.children.ToList())
				Activated(c.gameObject, seen);
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (Transform t in go.transform.SelfAndDescendants())
			{
				if (t != go.transform && !t.gameObject.activeSelf)
					continue;
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>())
				{
					b.StopAllCoroutines();
					if (b.awoken && b.enabled)
						CallMessage(b, "OnDisable", null);
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { methodName = methodName };
			if (routine == null)
			{
				c.done = true;
				return c;
			}
			c.stack.Push(routine);
			b.coroutines.Add(c);
			Step(b, c);
			return c;
		}

		class NextFrame
		{
			public int frame;
		}

		class Until
		{
			public float time;
		}

		static bool Ready(object w)
		{
			switch (w)
			{
				case null: return true;
				case NextFrame n: return frameCount > n.frame;
				case Until u: return time >= u.time;
				case WWW www: return www.isDone;
				case Coroutine c: return c.done;
				default: return true;
			}
		}

		static void Step(MonoBehaviour b, Coroutine c)
		{
			while (!c.done && Ready(c.waitingFor))
			{
				c.waitingFor = null;
				IEnumerator top = c.stack.Peek();
				bool moved = false;
				Guard(() => moved = top.MoveNext());
				if (!moved)
				{
					c.stack.Pop();
					if (c.stack.Count == 0)
						c.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator inner)
					c.stack.Push(inner);
				else if (y is WaitForSeconds s)
					c.waitingFor = new Until { time = time + s.seconds };
				else if (y is WWW || y is Coroutine)
					c.waitingFor = y;
				else
					c.waitingFor = new NextFrame { frame = frameCount };
			}
		}

		internal static void Destroy(Object o, float t)
		{
			if (!ReferenceEquals(o, null))
				destroyQueue.Add(new Pending { target = o, at = time + t });
		}

		/// <summary>
		/// A Transform reaches the last branch and is only marked destroyed; Unity refuses to
		/// destroy a Transform and logs an error.
		/// </summary>
		internal static void DestroyNow(Object o)
		{
			if (ReferenceEquals(o, null) || o.destroyed)
				return;
			if (o is GameObject go)
			{
				if (go.activeInHierarchy)
					Deactivated(go);
				foreach (Transform t in go.transform.SelfAndDescendants().ToList())
				{
					foreach (Component c in t.gameObject.components)
					{
						if (c is MonoBehaviour b && b.awoken)
							CallMessage(b, "OnDestroy", null);
						c.destroyed = true;
					}
					t.gameObject.destroyed = true;
				}
				if (go.transform.parentValue != null)
					go.transform.parentValue.children.Remove(go.transform);
				roots.Remove(go);
			}
			else if (o is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour b)
				{
					// No OnDisable is sent before OnDestroy here; Unity sends OnDisable first when
					// an enabled script on an active object is destroyed.
					b.StopAllCoroutines();
					if (b.awoken)
						CallMessage(b, "OnDestroy", null);
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else
				o.destroyed = true;
		}

		/// <summary>A deep copy of an object's hierarchy and components; references inside the copy point at the copy.</summary>
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!(original is GameObject) && !(original is Component))
				return original.Clone();
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(source, map);
			foreach (Component c in map.Values.OfType<Component>())
				Remap(c, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			copy.isAsset = buildingAsset;
			if (!copy.isAsset)
			{
				roots.Add(copy);
				Activated(copy);
			}
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, true) { tag = source.tag, layer = source.layer, activeSelfValue = source.activeSelfValue, isAsset = buildingAsset };
			map[source] = go;
			foreach (Component c in source.components)
			{
				Component k = (Component)c.Clone();
				k.gameObjectValue = go;
				if (k is MonoBehaviour m)
				{
					m.awoken = m.started = false;
					m.coroutines = new List<Coroutine>();
					m.invokes = new List<Invocation>();
				}
				if (k is Transform t)
				{
					t.parentValue = null;
					t.children = new List<Transform>();
				}
				go.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject g = CloneTree(child.gameObject, map);
				g.transform.parentValue = go.transform;
				go.transform.children.Add(g.transform);
			}
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				if (t == typeof(Transform) || t == typeof(MonoBehaviour) || t == typeof(Behaviour))
					continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object mapped))
						f.SetValue(c, mapped);
					else if (v is Array a)
					{
						Array copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m))
								copy.SetValue(m, i);
						f.SetValue(c, copy);
					}
					else if (v is IList list && v.GetType().IsGenericType)
					{
						IList copy = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in list)
							copy.Add(e is Object eo && map.TryGetValue(eo, out Object m) ? m : e);
						f.SetValue(c, copy);
					}
				}
			}
		}
	}
}
