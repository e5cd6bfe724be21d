/*
 * Builds an AIInfoMatch for one AI racer sent by the server, chosen by its list position. Car,
 * paint, level, N2O count, crash count and name come from the entry; group, compensate, rhythm and
 * rotate come from index-based helpers; speed and acceleration are looked up for the mapped car at
 * the entry's level. An out-of-range index or missing list gives null.
 */
using System;
using System.Collections.Generic;

public class ResponseAIInfo : ResponseQueryBase
{
	public List<EntityAwardRankAIInfo> aiList
	{
		get;
		set;
	}

	public AIInfoMatch GetAIInfoMatchById(int index)
	{
		if (index < 0 || this.aiList == null || index >= this.aiList.Count)
		{
			return null;
		}
		// Ids are offset by index, e.g. index 2 gives NPC id 443 and icon 23444.
		int npcID = 441 + index;
		int iconId = 23442 + index;
		int levelId = 0;
		int aiLevel = 8;
		// Each .Value read throws if the entry left that field unset.
		int nShowCarId = CarInfoManager.GetCarIdByGID(this.aiList[index].carId.Value);
		int nShowPaintId = PaintInfoManager.GetPaintIdByGid(this.aiList[index].carPaint.Value);
		int group = this.GetGroup(index);
		int compensate = this.GetCompensate(index);
		string rhythmType = this.GetRhythmType(index);
		int rotate = this.GetRotate(index);
		int n2oCount = this.aiList[index].n2oCount.Value;
		int level = this.aiList[index].carLevel.Value;
		int maxSpeed = CarInfoManager.GetCarMaxSpeed(nShowCarId, level);
		int accelerate = CarInfoManager.GetCarAccele(nShowCarId, level);
		AIInfoMatch ai = new AIInfoMatch(npcID, iconId, levelId, aiLevel, nShowCarId, nShowPaintId, group, compensate, rotate, n2oCount, rhythmType, 0, 0, 0, maxSpeed, accelerate);
		RoleInfoMatch roleInfoMatch = new RoleInfoMatch();
		roleInfoMatch.SetName(this.aiList[index].aiName);
		ai.SetRoleInfo(roleInfoMatch);
		return ai;
	}

	private int GetCompensate(int index)
	{
		if (index <= 4)
		{
			return 0;
		}
		return -1;
	}

	/// <summary>
	/// Indices 0-1 give group 2, 2-4 give group 1, 5 and above give 0.
	/// </summary>
	private int GetGroup(int index)
	{
		if (index <= 1)
		{
			return 2;
		}
		if (index <= 4)
		{
			return 1;
		}
		return 0;
	}

	private string GetRhythmType(int index)
	{
		if (index == 1 || index == 3)
		{
			return "Surpass";
		}
		if (index == 0 || index == 2 || index == 5)
		{
			return "Stale";
		}
		return "Lead";
	}

	private int GetRotate(int index)
	{
		// Integer division: crashCount 3 gives 9; 12 or more would fall under 5 and is held at 5.
		int rotate = 10 - this.aiList[index].crashCount.Value / 2;
		if (rotate < 5)
		{
			rotate = 5;
		}
		return rotate;
	}
}
