using UnityEngine;

/// <summary>
/// One wheel of a race car: where its skid smoke and skidmarks were last laid.
/// </summary>
public class Wheel
{
	public Transform steerColumn;

	public Vector3 wheelVelo;

	public Vector3 lastEmitPosition;

	public float lastEmitTime;

	public int lastSkidmark = -1;

	public Wheel(Transform steerColumn)
	{
		this.steerColumn = steerColumn;
	}
}
