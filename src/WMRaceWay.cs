using UnityEngine;

/// <summary>
/// The race way: its sections (linked into a loop on Awake) and its width.
/// </summary>
public class WMRaceWay : MonoBehaviour
{
	public WMSectionManager sectionMgr;

	public float RoadWidth = 20f;

	public float roadSideWidth = 1f;

	public float RoadLength
	{
		get { return sectionMgr.roadLength; }
	}

	private void Awake()
	{
		WMSection[] sections = WMSectionManager.GetSortedComponentsInChildren(sectionMgr.gameObject);
		int n = sections.Length;
		sectionMgr.sections = sections;
		sectionMgr.roadLength = 0f;
		for (int i = 0; i < n; i++)
		{
			sections[i].parent = sectionMgr;
			sections[i].prev = sections[(i + n - 1) % n];
			sections[i].next = sections[(i + 1) % n];
			sectionMgr.roadLength += sections[i].length;
		}
		sectionMgr.Initalize(RaceManager.levelConfig != null && RaceManager.levelConfig.IsRacingReverse());
	}

	/// <summary>
	/// The place at a distance from the start line, in the racing direction.
	/// </summary>
	public bool FindSection(float distance, WMSectionPositionInfo info)
	{
		foreach (WMSection section in sectionMgr.sections)
		{
			if (distance >= section.distance && distance < section.distance + section.length)
			{
				return section.GetSectionPositionInfo(distance - section.distance, info);
			}
		}
		return false;
	}
}
