using UnityEngine;

/// <summary>
/// Scales a panel in from scaleOut to scaleIn when it starts (if scaleAble) and back out with Out, over duration
/// seconds. AbstractWidget.AdaptView may scale scaleIn first, so the targets are read each frame.
/// </summary>
public class SwitchScaleWidget : MonoBehaviour
{
	public bool scaleAble = true;
	public Vector3 scaleIn = Vector3.one;
	public Vector3 scaleOut = Vector3.zero;
	public float duration = 0.2f;
	private bool isIn;
	private float factor = 1f;

	void Start()
	{
		if (scaleAble)
		{
			isIn = true;
			factor = 0f;
			transform.localScale = scaleOut;
		}
	}

	public void Out()
	{
		isIn = false;
		factor = 0f;
	}

	void Update()
	{
		if (factor < 1f)
		{
			factor = Mathf.Min(1f, factor + Time.deltaTime / duration);
			Vector3 from = isIn ? scaleOut : scaleIn;
			Vector3 to = isIn ? scaleIn : scaleOut;
			transform.localScale = factor < 1f ? Vector3.Lerp(from, to, factor) : to;
		}
	}
}
