// Stand-in for NGUI's tweens (NGUI library): UITweener, TweenAlpha, TweenScale, TweenVolume run over game time and apply their value to their object.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseOut }

	public Method method = Method.Linear;
	public float duration = 1f;
	float mFactor;

	// Runs while enabled; at the end it applies the final value and disables itself, as NGUI's Once style does.
	protected void Update()
	{
		mFactor = duration > 0f ? Math.Min(1f, mFactor + Time.deltaTime / duration) : 1f;
		OnUpdate(method == Method.EaseOut ? (float)Math.Sin(0.5 * Math.PI * mFactor) : mFactor);
		if (mFactor >= 1f) enabled = false;
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void OnUpdate(float f)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = from + (to - from) * f;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void OnUpdate(float f) { transform.localScale = from + (to - from) * f; }
}

public class TweenVolume : UITweener
{
	// Fades its AudioSource in.
	protected override void OnUpdate(float f)
	{
		AudioSource a = GetComponent<AudioSource>();
		if (a != null) a.volume = f;
	}
}
