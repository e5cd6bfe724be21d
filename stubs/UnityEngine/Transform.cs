// Stand-in for UnityEngine.Transform (Unity engine): parent and children, local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform par;
		internal readonly List<Transform> children = new List<Transform>();
		internal Quaternion rot = Quaternion.identity;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		// Setting the parent keeps the world position, rotation and scale, as in Unity.
		public Transform parent
		{
			get { return par; }
			set
			{
				if (ReferenceEquals(value, par)) return;
				Vector3 p = position, s = Lossy();
				Quaternion r = rotation;
				bool was = gameObject.activeInHierarchy;
				if (par is object) par.children.Remove(this);
				par = value;
				if (value is object) value.children.Add(this);
				position = p;
				rotation = r;
				Vector3 ps = value is null ? Vector3.one : value.Lossy();
				localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
				Engine.ActiveChanged(gameObject, was);
			}
		}

		Vector3 Lossy() { return par is null ? localScale : Vector3.Scale(par.Lossy(), localScale); }

		public Vector3 position
		{
			get { return par is null ? localPosition : par.TransformPoint(localPosition); }
			set { localPosition = par is null ? value : par.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return par is null ? rot : par.rotation * rot; }
			set { rot = par is null ? value : Quaternion.Inverse(par.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return rot.eulerAngles; } set { rot = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 v = localPosition + rot * Vector3.Scale(localScale, position);
			return par is null ? v : par.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(rot) * ((par is null ? position : par.InverseTransformPoint(position)) - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { rot = rot * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		/// <summary>
		/// An index out of range throws ArgumentOutOfRangeException from the list here. Unity
		/// throws a UnityException ("Transform child out of bounds").
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }
		public int childCount { get { return children.Count; } }
		public Transform Find(string name) { return FindChild(name); }

		// Takes a name or a path of names ("a/b").
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.Find(c => c.gameObject.name == part);
				if (t is null) return null;
			}
			return t;
		}
	}
}
