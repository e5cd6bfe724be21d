// Stand-in for UnityEngine.Object (Unity engine): the base of every engine object; a destroyed object equals null, as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public string name
		{
			get { Component c = this as Component; return (object)c != null ? c.gameObject.name : objectName; }
			set { Component c = this as Component; if ((object)c != null) c.gameObject.name = value; else objectName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object exists) { return exists != null; }
		/// <summary>
		/// Equals is plain reference equality in this stub, so a destroyed object does not Equals
		/// null. Unity's Equals compares the way == does.
		/// </summary>
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { if (obj != null) Engine.toDestroy.Add(obj); }
		public static void DestroyObject(Object obj) { Destroy(obj); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if ((object)g != null) g.keep = true;
		}

		public static Object Instantiate(Object original) { return Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

		// Clones the whole hierarchy with its components and their serialized fields; references into the
		// original hierarchy point into the clone. Awake runs on the clone at once.
		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// Anything that is neither a GameObject nor a Component is copied shallowly here. The
			// copy keeps the same name and shares reference fields, such as a Material's colour
			// table. Unity makes an independent copy named with "(Clone)". A null original throws
			// NullReferenceException here, where Unity throws ArgumentException.
			if ((object)src == null) return (Object)original.MemberwiseClone();
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(src, null, map);
			root.name = src.name + "(Clone)";
			root.transform.localPosition = position ?? src.transform.position;
			root.transform.rot = rotation ?? src.transform.rotation;
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					foreach (var f in Engine.Fields(c.GetType()))
					{
						object v = Engine.Copy(f.GetValue(c), map, out bool ok);
						if (ok) f.SetValue(pair.Value, v);
					}
			Engine.Join(Engine.Tree(root, new List<GameObject>()));
			return map[original];
		}

		static GameObject CloneTree(GameObject s, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(s.name, false) { tag = s.tag, layer = s.layer, activeSelf = s.activeSelf };
			Transform t = g.transform, st = s.transform;
			map[s] = g;
			map[st] = t;
			t.localPosition = st.localPosition;
			t.rot = st.rot;
			t.localScale = st.localScale;
			if ((object)parent != null) { t.par = parent; parent.children.Add(t); }
			foreach (Component c in s.components)
				if (!(c is Transform))
				{
					Component n = g.Add(c.GetType());
					if (c is Behaviour b) ((Behaviour)n).on = b.on;
					map[c] = n;
				}
			foreach (Transform ch in st.children) CloneTree(ch.gameObject, t, map);
			return g;
		}
	}
}
