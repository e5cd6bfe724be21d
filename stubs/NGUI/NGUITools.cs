// Stand-in for NGUI's NGUITools, Localization, RealTime and EventDelegate (NGUI library): plain helpers; no sound is played.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume { get; set; } = 1f;

	public static AudioSource PlaySound(AudioClip clip) => PlaySound(clip, 1f);
	public static AudioSource PlaySound(AudioClip clip, float volume) => null;

	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }

	// A new empty object under parent, as NGUI's AddChild makes it.
	static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject("GameObject");
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}

	public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
	{
		GameObject child = AddChild(go);
		child.name = "Sprite";
		UISprite sprite = child.AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}
}

public class Localization
{
	public static Localization instance { get; } = new Localization();
	public TextAsset[] languages;
	public string currentLanguage { get; set; }
}

// Real time between frames: the player's frames are 0.02 s of real and game time alike.
public static class RealTime
{
	public static float deltaTime => Time.deltaTime;
}

public class EventDelegate
{
	public delegate void Callback();
	readonly Callback mCallback;
	EventDelegate(Callback callback) { mCallback = callback; }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate d = new EventDelegate(callback);
		list.Add(d);
		return d;
	}

	internal static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.mCallback?.Invoke();
	}
}
