using UnityEngine;

/// <summary>
/// The controls and drift state of a car, as its driver and the driver states see them.
/// </summary>
public class WMVehicle : WMRaceWayObject
{
	public float carSpeedKM;

	public float carSpeedM;

	/// <summary>
	/// -1 (full left) to 1 (full right).
	/// </summary>
	public float carSteer;

	/// <summary>
	/// Heading in degrees at full steer.
	/// </summary>
	public float turnSpeed = 20f;

	public bool carBrake;

	public bool driftState;

	public float driftTime;

	public float driftStopTime;

	public float BodyRotationAngle { get; set; }

	public void Steer(float steer)
	{
		carSteer = Mathf.Clamp(steer, -1f, 1f);
	}

	public void StartDrift()
	{
		if (!driftState)
		{
			driftState = true;
			driftTime = 0f;
			OnDriftStart();
		}
	}

	public void StopDrift()
	{
		if (driftState)
		{
			driftState = false;
			driftTime = 0f;
			BodyRotationAngle = 0f;
			OnDriftStop();
		}
	}

	protected virtual void OnDriftStart()
	{
	}

	protected virtual void OnDriftStop()
	{
	}
}
