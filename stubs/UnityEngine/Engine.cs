// Stand-in for the Unity player loop (Unity engine): loads scenes, runs frames of 0.02 s game time and sends the scripts'
// messages; the entry points of the player and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { internal MonoBehaviour owner; internal string name; internal double due; internal float rate; }

		const BindingFlags All = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static string pendingScene;
		internal static AsyncOperation pendingOp;
		internal static double gameTime;
		static int frame, eofCount;
		static string root;
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();

		// Folder holding Resources/ and Scenes/: GAME_ROOT, else the nearest folder upward (from the current
		// directory, then from the program's) that holds Scenes.
		public static string Root
		{
			get { return root ?? (root = FindRoot()); }
			set { root = value; }
		}
		public static bool QuitRequested;
		// Every error line printed (Debug.LogError and exceptions thrown by game code inside a frame).
		public static readonly List<string> Errors = new List<string>();
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		static string FindRoot()
		{
			string env = Environment.GetEnvironmentVariable("GAME_ROOT");
			if (!string.IsNullOrEmpty(env)) return env;
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "Scenes"))) return d.FullName;
			return Directory.GetCurrentDirectory();
		}

		public static GameObject Find(string name) { return objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		// Destroys the old scene's objects except those kept by DontDestroyOnLoad, then builds Scenes/<name>.
		public static void LoadScene(string name)
		{
			foreach (GameObject g in objects.ToArray())
				if (g.transform.par is null && !g.keep) DestroyNow(g);
			Application.loadedLevelName = name;
			Debug.Log("[scene] " + name);
			ViewLoader.Load(Path.Combine(Root, "Scenes", name), true);
		}

		public static void Frames(int n)
		{
			for (int i = 0; i < n && !QuitRequested; i++) Frame();
		}

		public static void Frame()
		{
			frame++;
			gameTime += 0.02;
			Each("Start");
			Each("FixedUpdate");
			Each("Update");
			RunCoroutines(false);
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.owner == null) invokes.Remove(i);
				if (!invokes.Contains(i) || i.due > gameTime + 1e-4) continue;
				if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
				Send(i.owner, i.name, null);
			}
			Each("LateUpdate");
			RunCoroutines(true);
			while (toDestroy.Count > 0)
			{
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			if (pendingOp != null)
			{
				if (pendingOp.allowSceneActivation)
				{
					pendingScene = pendingOp.scene;
					pendingOp.isDone = true;
					pendingOp.progress = 1f;
					pendingOp = null;
				}
				else pendingOp.progress = 0.9f;
			}
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
			}
			Input.keysDown.Clear();
			Input.keysUp.Clear();
		}

		// Destroys every object, DontDestroyOnLoad ones too, and resets time, input, screen, coroutines and the caches (for tests).
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				if (g.transform.par is null) DestroyNow(g);
			coroutines.Clear();
			invokes.Clear();
			toDestroy.Clear();
			Errors.Clear();
			pendingScene = null;
			pendingOp = null;
			QuitRequested = false;
			Application.loadedLevelName = null;
			Application.systemLanguage = SystemLanguage.English;
			frame = eofCount = 0;
			gameTime = 0;
			Random.rng = new System.Random(1);
			Input.keysDown.Clear();
			Input.keysUp.Clear();
			Input.touches.Clear();
			Input.acceleration = default(Vector3);
			Screen.width = 1920;
			Screen.height = 1080;
			PlayerPrefs.Reset();
			Resources.Reset();
		}

		// Sends a per-frame message to every running behaviour; Start runs once, before the behaviour's first Update.
		static void Each(string message)
		{
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components.ToArray())
				{
					var b = c as Behaviour;
					if (b is null || !b.on || !b.awoken || b.destroyed || !g.live || !g.activeInHierarchy) continue;
					if (message == "Start") { if (b.started) continue; b.started = true; }
					else if (!b.started) continue;
					Send(b, message, null);
				}
		}

		internal static void Error(string line)
		{
			Console.WriteLine(line);
			Errors.Add(line);
		}

		static void LogException(Exception e)
		{
			string at = e.StackTrace?.Split('\n')[0].Trim();
			Error("Error: " + e.GetType().Name + ": " + e.Message + " " + at);
		}

		internal static MethodInfo Method(Type type, string name, int count)
		{
			if (!methods.TryGetValue((type, name, count), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(All).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == count);
				methods[(type, name, count)] = m;
			}
			return m;
		}

		// Calls the named method of a script by reflection, as Unity's messages do (a method taking no arguments
		// also takes a message sent with one). Exceptions are printed and don't stop the caller; a method
		// returning IEnumerator runs as a coroutine.
		internal static bool Send(Component c, string name, object[] args)
		{
			MethodInfo m = args == null ? null : Method(c.GetType(), name, args.Length);
			if (m == null) { m = Method(c.GetType(), name, 0); args = null; }
			if (m == null) return false;
			try
			{
				if (m.Invoke(c, args) is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return true;
		}

		internal static List<GameObject> Tree(GameObject g, List<GameObject> list)
		{
			list.Add(g);
			foreach (Transform t in g.transform.children) Tree(t.gameObject, list);
			return list;
		}

		// New objects join the scene and wake.
		internal static void Join(List<GameObject> list)
		{
			foreach (GameObject g in list) { g.live = true; objects.Add(g); }
			Activate(list);
		}

		// Awake for every component not yet awake on the active objects, then OnEnable for the enabled behaviours.
		internal static void Activate(List<GameObject> list)
		{
			foreach (GameObject g in list)
				foreach (Component c in g.components.ToArray())
					if (!c.awoken && !c.destroyed && g.live && g.activeInHierarchy)
					{
						c.awoken = true;
						Send(c, "Awake", null);
					}
			foreach (GameObject g in list)
				foreach (Component c in g.components.ToArray()) Enable(c);
		}

		internal static void Enable(Component c)
		{
			if (c is Behaviour b && b.awoken && b.on && !b.live && !b.destroyed && b.go.live && b.go.activeInHierarchy)
			{
				b.live = true;
				Send(b, "OnEnable", null);
			}
		}

		internal static void Disable(Component c)
		{
			if (c is Behaviour b && b.live)
			{
				b.live = false;
				Send(b, "OnDisable", null);
			}
		}

		// An object going inactive sends OnDisable to its running behaviours and stops their coroutines.
		internal static void ActiveChanged(GameObject g, bool was)
		{
			if (!g.live || was == g.activeInHierarchy) return;
			List<GameObject> list = Tree(g, new List<GameObject>());
			if (was) Deactivate(list); else Activate(list);
		}

		static void Deactivate(List<GameObject> list)
		{
			foreach (GameObject g in list)
				foreach (Component c in g.components.ToArray()) Disable(c);
			var set = new HashSet<GameObject>(list);
			foreach (Coroutine k in coroutines)
				if (set.Contains(k.owner.go)) k.done = true;
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is GameObject g)
			{
				List<GameObject> list = Tree(g, new List<GameObject>());
				Deactivate(list);
				foreach (GameObject x in list)
					foreach (Component c in x.components.ToArray())
						if (c.awoken) Send(c, "OnDestroy", null);
				foreach (GameObject x in list)
				{
					x.destroyed = true;
					foreach (Component c in x.components) c.destroyed = true;
					objects.Remove(x);
				}
				if (g.transform.par is object) g.transform.par.children.Remove(g.transform);
			}
			else if (o is Component c && !(c is Transform))
			{
				Disable(c);
				if (c.awoken) Send(c, "OnDestroy", null);
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else if (!(o is Transform)) o.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			bool more = false;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { LogException(e); }
			if (!more)
			{
				// A coroutine waiting on this one goes on at once, as in Unity.
				c.done = true;
				foreach (Coroutine p in coroutines.ToArray())
					if (p.wait == c && !p.done) Step(p);
				return;
			}
			object w = c.routine.Current;
			c.frame = frame;
			c.eof = eofCount + 1;
			if (w is WaitForSeconds s) c.until = gameTime + s.seconds;
			if (w is IEnumerator nested) w = StartCoroutine(c.owner, nested);
			c.wait = w;
		}

		// null, WWW: the next frame; WaitForSeconds: game time; WaitForEndOfFrame: this frame's end (or the next
		// one's when yielded there); Coroutine, AsyncOperation: when done.
		static bool Ready(Coroutine c, bool endOfFrame)
		{
			object w = c.wait;
			if (w is WaitForEndOfFrame) return endOfFrame && eofCount >= c.eof;
			if (endOfFrame) return false;
			if (w is Coroutine k) return k.done;
			if (w is AsyncOperation a) return a.isDone;
			if (w is WaitForSeconds) return frame > c.frame && gameTime + 1e-4 >= c.until;
			return frame > c.frame;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			if (endOfFrame) eofCount++;
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner == null) c.done = true;
				else if (Ready(c, endOfFrame)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// The serialized fields of a script, as Unity saves and clones them: public ones and the backing fields of
		// public auto-properties with a public setter.
		internal static FieldInfo[] Fields(Type type)
		{
			if (!fields.TryGetValue(type, out FieldInfo[] list))
			{
				var found = new List<FieldInfo>();
				for (Type t = type; t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(All))
					{
						if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute))) continue;
						if (f.IsPublic) { found.Add(f); continue; }
						int end = f.Name.IndexOf(">k__BackingField");
						PropertyInfo p = end > 0 ? t.GetProperty(f.Name.Substring(1, end - 1), All) : null;
						if (p != null && p.SetMethod != null && p.SetMethod.IsPublic && p.GetMethod.IsPublic) found.Add(f);
					}
				fields[type] = list = found.ToArray();
			}
			return list;
		}

		// A copy of a serialized value for a clone: references into the cloned hierarchy go to their clones,
		// collections and [Serializable] game classes are copied; other values are not serialized (ok false).
		internal static object Copy(object v, Dictionary<Object, Object> map, out bool ok)
		{
			ok = true;
			if (v is null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a)
			{
				var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Copy(a.GetValue(i), map, out _), i);
				return n;
			}
			Type t = v.GetType();
			if (v is IList l && t.IsGenericType)
			{
				var n = (IList)Activator.CreateInstance(t);
				foreach (object x in l) n.Add(Copy(x, map, out _));
				return n;
			}
			if (!(v is Delegate) && t.Assembly == typeof(Object).Assembly && t.IsDefined(typeof(SerializableAttribute), false))
			{
				object n = RuntimeHelpers.GetUninitializedObject(t);
				for (Type x = t; x != null; x = x.BaseType)
					foreach (FieldInfo f in x.GetFields(All)) f.SetValue(n, Copy(f.GetValue(v), map, out _));
				return n;
			}
			ok = false;
			return v;
		}
	}
}
