// Stand-in for Unity's scene and prefab loading (Unity engine): builds the objects of a view file (Scenes/<name>,
// Resources/<path>) and fills their scripts' serialized fields, as the Unity editor's saved data would.
// One object a line, children indented by two spaces: `name [tag=T] [layer=N] [active=false] : Component ... [field=value ...]`.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	internal static class ViewLoader
	{
		static Dictionary<string, Type> types;

		// A scene's objects join the scene and wake (Awake in file order, then OnEnable); a prefab's don't.
		internal static List<GameObject> Load(string file, bool scene)
		{
			var all = new List<GameObject>();
			var path = new List<Transform>();
			var values = new List<(GameObject, string, string)>();
			foreach (string line in File.ReadAllLines(file))
			{
				if (line.Trim().Length == 0) continue;
				int depth = (line.Length - line.TrimStart(' ').Length) / 2;
				string[] words = Regex.Matches(line, "[^\\s\"]+=\"[^\"]*\"|\\S+").Select(m => m.Value).ToArray();
				var g = new GameObject(words[0], false);
				bool parts = false;
				foreach (string w in words.Skip(1))
				{
					int eq = w.IndexOf('=');
					string key = eq < 0 ? w : w.Substring(0, eq), value = eq < 0 ? null : w.Substring(eq + 1).Trim('"');
					if (w == ":") parts = true;
					else if (!parts && key == "tag") g.tag = value;
					else if (!parts && key == "layer") g.layer = int.Parse(value);
					else if (!parts && key == "active") g.activeSelf = bool.Parse(value);
					else if (value != null) values.Add((g, key, value));
					else if (key != "Transform") g.Add(Find(key, file));
				}
				path.RemoveRange(depth, path.Count - depth);
				if (depth > 0)
				{
					g.transform.par = path[depth - 1];
					path[depth - 1].children.Add(g.transform);
				}
				path.Add(g.transform);
				all.Add(g);
			}
			foreach (GameObject g in all)
				foreach (Component c in g.components) Bind(c, all);
			foreach (var (g, key, value) in values) Set(g, key, value, file);
			if (scene) Engine.Join(all);
			return all;
		}

		static Type Find(string name, string file)
		{
			if (types == null)
			{
				types = new Dictionary<string, Type>();
				foreach (Type t in typeof(GameObject).Assembly.GetTypes())
					if (!t.IsNested && typeof(Component).IsAssignableFrom(t) && (t.Namespace == null || t.Namespace == "UnityEngine")) types[t.Name] = t;
			}
			return types.TryGetValue(name, out Type type) ? type : throw new Exception(file + ": no component " + name);
		}

		static bool IsRef(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t); }
		static object Pick(GameObject g, Type t) { return t == typeof(GameObject) ? g : (object)g.Get(t); }

		// A field holding a GameObject or Component gets the nearest object of its name (the object's own descendants
		// first, then the whole file); an array or List of them gets all of that name in file order. Unset strings,
		// collections and [Serializable] values get Unity's empty defaults, assets (clips, textures...) a blank placeholder.
		static void Bind(Component c, List<GameObject> all)
		{
			var near = new List<GameObject>();
			var queue = new Queue<Transform>(c.transform.children);
			while (queue.Count > 0)
			{
				Transform x = queue.Dequeue();
				near.Add(x.gameObject);
				foreach (Transform ch in x.children) queue.Enqueue(ch);
			}
			near.AddRange(all);
			foreach (FieldInfo f in Engine.Fields(c.GetType()))
			{
				if (f.Name.StartsWith("<")) continue;
				Type t = f.FieldType;
				Type e = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
				if (IsRef(t))
				{
					object found = near.Where(g => g.name == f.Name).Select(g => Pick(g, t)).FirstOrDefault(x => x != null);
					if (found != null) f.SetValue(c, found);
				}
				else if (e != null && IsRef(e))
				{
					var found = all.Where(g => g.name == f.Name).Select(g => Pick(g, e)).Where(x => x != null).ToList();
					if (found.Count == 0 && f.GetValue(c) != null) continue;
					IList list = t.IsArray ? Array.CreateInstance(e, found.Count) : (IList)Activator.CreateInstance(t);
					for (int i = 0; i < found.Count; i++)
						if (t.IsArray) list[i] = found[i]; else list.Add(found[i]);
					f.SetValue(c, list);
				}
				else if (f.GetValue(c) == null) f.SetValue(c, Empty(t, f.Name));
			}
		}

		static object Empty(Type t, string name)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
			if (t.IsAbstract || typeof(Delegate).IsAssignableFrom(t)) return null;
			if (!typeof(Object).IsAssignableFrom(t) && !(t.Assembly == typeof(Object).Assembly && t.IsDefined(typeof(SerializableAttribute), false))) return null;
			try
			{
				object o = Activator.CreateInstance(t, true);
				if (o is Object asset) asset.name = name;
				return o;
			}
			catch (MissingMethodException) { return null; }
		}

		// `field=value` goes to whichever component of the object has that field (or settable property).
		static void Set(GameObject g, string key, string value, string file)
		{
			bool done = false;
			foreach (Component c in g.components)
				for (Type t = c.GetType(); t != null; t = t.BaseType)
				{
					const BindingFlags all = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
					FieldInfo f = t.GetField(key, all);
					PropertyInfo p = f == null ? t.GetProperty(key, all) : null;
					if (f == null && (p == null || !p.CanWrite)) continue;
					object v = Parse(value, f != null ? f.FieldType : p.PropertyType);
					if (f != null) f.SetValue(c, v); else p.SetValue(c, v);
					done = true;
					break;
				}
			if (!done) throw new Exception(file + ": " + g.name + " has no field " + key);
		}

		// Numbers, strings, bools, enums and vectors written as (1,2,3).
		static object Parse(string v, Type t)
		{
			if (t == typeof(string)) return v;
			if (t.IsEnum) return Enum.Parse(t, v, true);
			if (v.StartsWith("("))
				return Activator.CreateInstance(t, v.Trim('(', ')').Split(',').Select(s => (object)float.Parse(s, CultureInfo.InvariantCulture)).ToArray());
			return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
		}
	}
}
