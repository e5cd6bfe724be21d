// Stand-in for UnityEngine.MonoBehaviour, Coroutine, WaitForSeconds, WaitForEndOfFrame and AsyncOperation (Unity engine):
// scripts get their messages from Engine; Invoke and coroutines run on game time.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, name = methodName, due = Engine.gameTime + time, rate = repeatRate });
		}
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.name == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null));
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal int frame, eof;
		internal double until;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }

	public class AsyncOperation
	{
		internal string scene;
		internal bool isDone;
		public bool allowSceneActivation { get; set; } = true;
		public float progress { get; internal set; }
	}
}
