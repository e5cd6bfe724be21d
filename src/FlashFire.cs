using UnityEngine;

/// <summary>
/// The flash at the nitro flame's root; NitroFire tints it with the flame.
/// </summary>
public class FlashFire : MonoBehaviour
{
	private const string COLOR_NAME = "_TintColor";

	public void SetColor(Color color)
	{
		gameObject.renderer.material.SetColor(COLOR_NAME, color);
	}
}
