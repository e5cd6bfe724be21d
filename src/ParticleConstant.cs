using UnityEngine;

public class ParticleConstant
{
	/// <summary>
	/// Puts the item light effect on a shop button; the widget is the item picture it lights.
	/// </summary>
	public static void ShowEffectItemLight(GameObject go, UIWidget widget)
	{
		GameObject effect = new GameObject("EffectItemLight");
		effect.transform.parent = go.transform;
		effect.transform.localPosition = Vector3.zero;
	}
}
