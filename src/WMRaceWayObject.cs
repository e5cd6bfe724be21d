using UnityEngine;

/// <summary>
/// Anything on the race way that knows where it is on the track.
/// </summary>
public class WMRaceWayObject : MonoBehaviour
{
	public WMRaceWayAwareness wayKnow;

	public WMRaceWayAwareness WayAwareness
	{
		get { return wayKnow; }
	}
}
