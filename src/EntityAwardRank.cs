using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One award-rank match as the server lists it. state: 0 not started, 1 open for entry, 2 finished,
/// 3 finished with prizes given; myRank is the asking user's place; a null or zero cost is free.
/// </summary>
public class EntityAwardRank
{
	public enum InterfaceEnum
	{
		writeAwardInfo,
	}

	public int? matchId { get; set; }
	public string matchName { get; set; }
	public int? state { get; set; }
	public int? costValue { get; set; }
	public int? levelId { get; set; }
	public string startTime { get; set; }
	public string endTime { get; set; }
	public int? myRank { get; set; }
	public List<EntityAwardRankResult> awardList { get; set; }

	public bool isMatchFree()
	{
		return costValue == null || costValue.Value == 0;
	}

	public bool isUserHasAward()
	{
		return myRank != null && awardList != null && awardList.Exists(IsMyAward);
	}

	private bool IsMyAward(EntityAwardRankResult award)
	{
		return award.rank == myRank;
	}

	/// <summary>
	/// Prizes by place, first place first.
	/// </summary>
	public void SortAwardList()
	{
		if (awardList != null)
		{
			awardList.Sort(CompareRank);
		}
	}

	private static int CompareRank(EntityAwardRankResult a, EntityAwardRankResult b)
	{
		return (a.rank ?? 0).CompareTo(b.rank ?? 0);
	}

	public string GetHightestAward()
	{
		return awardList != null && awardList.Count > 0 ? awardList[0].award : string.Empty;
	}

	/// <summary>
	/// Per-match flags kept on the device, e.g. whether the prize details were written.
	/// </summary>
	public object GetPrefabValue(InterfaceEnum key)
	{
		return PlayerPrefs.GetInt("AR_" + matchId + "_" + key, 0) == 1;
	}

	public void SetPrefabValue(InterfaceEnum key, object value)
	{
		PlayerPrefs.SetInt("AR_" + matchId + "_" + key, (bool)value ? 1 : 0);
	}
}
