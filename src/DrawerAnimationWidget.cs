using UnityEngine;

/// <summary>
/// A drawer: In slides its anchor offset (the UIAnchor on it, else the first one below it) from positionOffSetOut to
/// positionOffSetIn over duration seconds, Out slides it back. The drawer counts as open while the offset equals
/// positionOffSetIn (MainController.Back tests that), so the last step sets the target exactly.
/// </summary>
public class DrawerAnimationWidget : MonoBehaviour
{
	public bool playOnStart;
	public Vector2 positionOffSetIn;
	public Vector2 positionOffSetOut;
	public float duration = 0.2f;
	private bool isIn;
	private float factor = 1f;
	private UIAnchor anchor;

	void Awake()
	{
		anchor = GetComponentInChildren<UIAnchor>();
	}

	void Start()
	{
		if (!isIn)
		{
			anchor.pixelOffset = positionOffSetOut;
		}
	}

	public void In()
	{
		if (!isIn)
		{
			isIn = true;
			factor = 0f;
		}
	}

	public void Out()
	{
		if (isIn)
		{
			isIn = false;
			factor = 0f;
		}
	}

	void Update()
	{
		if (factor < 1f)
		{
			factor = Mathf.Min(1f, factor + Time.deltaTime / duration);
			Vector2 from = isIn ? positionOffSetOut : positionOffSetIn;
			Vector2 to = isIn ? positionOffSetIn : positionOffSetOut;
			anchor.pixelOffset = factor < 1f ? new Vector2(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor)) : to;
		}
	}
}
