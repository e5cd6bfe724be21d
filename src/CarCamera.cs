using UnityEngine;

/// <summary>
/// The camera behind the hero; it falls back further while the hero's nitro burns.
/// </summary>
public class CarCamera : MonoBehaviour
{
	public Transform target;

	private float distance = RaceConst.FOLLOW_DISTANCE_MIN;

	public void OnHeroNitroFired(bool fire)
	{
		distance = fire ? RaceConst.FOLLOW_DISTANCE_MIN * 2f : RaceConst.FOLLOW_DISTANCE_MIN;
	}

	private void LateUpdate()
	{
		if (target != null)
		{
			transform.position = target.position + target.forward * distance + Vector3.up * RaceConst.FOLLOW_Y_OFFSET;
			transform.LookAt(target);
		}
	}
}
