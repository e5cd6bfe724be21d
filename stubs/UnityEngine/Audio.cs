// Stand-in for UnityEngine.AudioClip, AudioSource and AudioListener (Unity engine): they keep what is set and play nothing.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour { }
}
