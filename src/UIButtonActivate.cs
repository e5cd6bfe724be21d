using UnityEngine;

/// <summary>
/// When clicked, the specified game object will be activated.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick ()
	{
		if (target != null)
		{
			// state decides whether the click shows or hides target.
			NGUITools.SetActive(target, state);
		}
	}
}
