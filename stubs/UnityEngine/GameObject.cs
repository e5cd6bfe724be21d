// Stand-in for UnityEngine.GameObject (Unity engine): a named, tagged object in the scene holding a Transform and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool live, keep;
		public string tag = "Untagged";
		public int layer { get; set; }
		public bool activeSelf { get; internal set; } = true;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool live)
		{
			this.name = name;
			components.Add(new Transform { go = this });
			if (live) { this.live = true; Engine.objects.Add(this); }
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.par is null || transform.par.gameObject.activeInHierarchy); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			Engine.ActiveChanged(this, was);
		}

		public T AddComponent<T>() where T : Component { return (T)Add(typeof(T)); }

		internal Component Add(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			if (live && activeInHierarchy) Engine.Activate(new List<GameObject> { this });
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)Get(typeof(T)); }
		internal Component Get(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren(typeof(T)).Cast<T>().ToArray(); }
		public Component[] GetComponentsInChildren(Type type)
		{
			var list = new List<Component>();
			Collect(type, list);
			return list.ToArray();
		}

		void Collect(Type type, List<Component> list)
		{
			if (!activeInHierarchy) return;
			list.AddRange(components.Where(type.IsInstanceOfType));
			foreach (Transform t in transform.children) t.gameObject.Collect(type, list);
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// A tag with no match, defined or not, gives an empty array here (and null from
		/// FindGameObjectWithTag), where Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}
}
