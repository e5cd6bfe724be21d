using UnityEngine;

/// <summary>
/// Where a car is on the race way: its section, its place in it, how far it has come since the
/// start line and which lap it is on.
/// </summary>
public class WMRaceWayAwareness
{
	public WMRaceWay raceWay;

	public WMSection current;

	public WMSectionPositionInfo posInfo = new WMSectionPositionInfo();

	/// <summary>
	/// Distance since the start line; negative on the grid behind it.
	/// </summary>
	public float passDistance;

	/// <summary>
	/// Distance from the start line within the current lap.
	/// </summary>
	public float lapDistance;

	public int currentLap;

	/// <summary>
	/// Times the start line was crossed, less one: -1 until the car first crosses it.
	/// </summary>
	public int reachCounter;

	public float roadWidthExceptSide;

	public WMRaceWayAwareness(WMRaceWay raceWay)
	{
		this.raceWay = raceWay;
		roadWidthExceptSide = raceWay.RoadWidth - 2f * raceWay.roadSideWidth;
	}

	public int NextSectionDriftAngle
	{
		get { return current.Next.driftAngle; }
	}

	/// <summary>
	/// Finds the section that holds the position, as on the grid at the start: a place in the
	/// second half of the lap lies behind the start line.
	/// </summary>
	public void Locate(Vector3 position)
	{
		current = raceWay.sectionMgr.StartSection;
		foreach (WMSection section in raceWay.sectionMgr.sections)
		{
			section.GetSectionPositionInfo(position, posInfo);
			if (posInfo.distance >= 0f && posInfo.distance < section.length && posInfo.left >= -1f && posInfo.right >= -1f)
			{
				current = section;
				break;
			}
		}
		current.GetSectionPositionInfo(position, posInfo);
		lapDistance = current.distance + posInfo.distance;
		reachCounter = (lapDistance > raceWay.RoadLength * 0.5f) ? -1 : 0;
		passDistance = reachCounter * raceWay.RoadLength + lapDistance;
		currentLap = 0;
	}

	/// <summary>
	/// Follows the car from its section into the next or previous ones; returns 1 when it moved
	/// on, -1 when it moved back, 0 when it stayed.
	/// </summary>
	public int UpdatePosition(Vector3 position)
	{
		int moved = 0;
		current.GetSectionPositionInfo(position, posInfo);
		for (int i = raceWay.sectionMgr.SectionCount; i > 0 && posInfo.distance >= current.length; i--)
		{
			current = current.Next;
			if (current == raceWay.sectionMgr.StartSection)
			{
				reachCounter++;
			}
			current.GetSectionPositionInfo(position, posInfo);
			moved = 1;
		}
		for (int i = raceWay.sectionMgr.SectionCount; i > 0 && posInfo.distance < 0f && moved <= 0; i--)
		{
			if (current == raceWay.sectionMgr.StartSection)
			{
				reachCounter--;
			}
			current = current.Prev;
			current.GetSectionPositionInfo(position, posInfo);
			moved = -1;
		}
		lapDistance = current.distance + posInfo.distance;
		passDistance = reachCounter * raceWay.RoadLength + lapDistance;
		return moved;
	}
}
