// Stand-in for UnityEngine.Component and Behaviour (Unity engine): a part of a GameObject; a Behaviour can be enabled and disabled.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(); }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			// The options argument is ignored, so a message that no component takes passes
			// silently, where Unity logs an error under RequireReceiver.
			foreach (Component c in go.components.ToArray()) Engine.Send(c, methodName, value == null ? null : new[] { value });
		}
	}

	public class Behaviour : Component
	{
		internal bool on = true, live, started;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (value) Engine.Enable(this); else Engine.Disable(this);
			}
		}
	}
}
