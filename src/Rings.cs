/*
 * A ring effect placed at a given transform and tilted -90 degrees about x. It starts at 0.1
 * scale, grows by 1.5 times every frame and hides itself after half a second of frame time.
 */
using UnityEngine;

public class Rings : MonoBehaviour
{
	private Transform myTransform;

	private float playTime;

	private void Awake()
	{
		this.myTransform = base.transform;
	}

	public void PlayParticle(Transform t)
	{
		this.myTransform = base.transform;
		base.gameObject.SetActive(true);
		this.myTransform.position = t.position;
		this.myTransform.rotation = t.rotation;
		this.myTransform.Rotate(-90f, 0f, 0f);
		this.playTime = 0f;
		this.myTransform.localScale = Vector3.one * 0.1f;
	}

	public void Stop()
	{
		base.gameObject.SetActive(false);
	}

	private void Update()
	{
		// Growth is per frame while playTime is per second: at a steady 30 fps about 15 frames
		// pass, taking the scale from 0.1 to roughly 44.
		this.myTransform.localScale = this.myTransform.localScale * 1.5f;
		this.playTime += Time.deltaTime;
		if (this.playTime > 0.5f)
		{
			this.Stop();
		}
	}
}
