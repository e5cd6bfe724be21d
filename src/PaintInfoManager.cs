using System.Collections.Generic;

public class PaintInfoManager
{
	/// <summary>
	/// The id of the paint with this GID, or the first paint's for a GID that has none.
	/// </summary>
	public static int GetPaintIdByGid(int gid)
	{
		foreach (PaintInfo[] paints in PaintInfoData.datas)
		{
			foreach (PaintInfo paint in paints)
			{
				if (paint.GID == gid)
					return paint.Id;
			}
		}
		return PaintInfoData.datas[0][0].Id;
	}

	/// <summary>
	/// GIDs of the unlocked paints.
	/// </summary>
	public static int[] GetUnlockedPaints()
	{
		List<int> gids = new List<int>();
		foreach (PaintInfo[] paints in PaintInfoData.datas)
		{
			foreach (PaintInfo paint in paints)
			{
				if (!paint.IsLocked)
					gids.Add(paint.GID);
			}
		}
		return gids.ToArray();
	}

	public static int GetUnlockedPaintsWealth()
	{
		int wealth = 0;
		foreach (PaintInfo[] paints in PaintInfoData.datas)
		{
			foreach (PaintInfo paint in paints)
			{
				if (!paint.IsLocked)
					wealth += WealthManager.GetGoodWealthByGoodID(paint.GoodID);
			}
		}
		return wealth;
	}

	public static void UnlockAllImmediately(string msg)
	{
		foreach (PaintInfo[] paints in PaintInfoData.datas)
		{
			foreach (PaintInfo paint in paints)
				paint.UnlockPaintImmediately(null);
		}
	}
}
