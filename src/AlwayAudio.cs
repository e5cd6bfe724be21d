using UnityEngine;

public class AlwayAudio : MonoBehaviour {
	
	// Use this for initialization
	void Start ()
	{
		// Keeps this object alive across scene loads; a copy placed in a reloaded scene adds
		// another one.
		DontDestroyOnLoad(gameObject);
	}
}
