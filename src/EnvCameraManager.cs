using UnityEngine;

/// <summary>
/// Holds the track's camera, for the effects that turn to face it (NitroFire).
/// </summary>
public class EnvCameraManager : MonoBehaviour
{
	public Camera carCamera;

	private void Awake()
	{
		RaceGhostManager.envCameraManager = this;
	}

	public Camera GetCurrentCamera()
	{
		return carCamera;
	}
}
