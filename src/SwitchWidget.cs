using UnityEngine;

/// <summary>
/// Moves a widget with a fixed place (isPosFix) from posOut to posFix when it starts, over duration seconds.
/// AbstractWidget.AdaptView places it at posOut and scales posFix first, so the target is read each frame.
/// </summary>
public class SwitchWidget : MonoBehaviour
{
	public bool isPosFix;
	public Vector3 posFix;
	public Vector3 posOut;
	public float duration = 0.2f;
	private float factor = 1f;

	void Start()
	{
		if (isPosFix)
		{
			factor = 0f;
		}
	}

	void Update()
	{
		if (factor < 1f)
		{
			factor = Mathf.Min(1f, factor + Time.deltaTime / duration);
			transform.localPosition = factor < 1f ? Vector3.Lerp(posOut, posFix, factor) : posFix;
		}
	}
}
