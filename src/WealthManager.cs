/*
 * Keeps the player's total wealth, reading it once from PlayerPrefs and then caching it. It maps
 * wealth to tiers in WealthLevelData and goods to wealth per unit in WealthInfoData. UpdateWealth
 * rebuilds the total from coins, N2O, unlocked cars and unlocked paints, and stores it through the
 * Wealth setter, which writes PlayerPrefs on every set.
 */
using UnityEngine;

public class WealthManager
{
	private const string KEY_WEALTH = "key_total_wealth";

	private static int? wealth;

	public static int Wealth
	{
		get
		{
			// The first read loads the stored value, or 0 if none is stored.
			if (!wealth.HasValue)
			{
				wealth = PlayerPrefs.GetInt("key_total_wealth", 0);
			}
			return wealth.Value;
		}
		set
		{
			wealth = value;
			PlayerPrefs.SetInt("key_total_wealth", wealth.Value);
		}
	}

	public static WealthLevel GetCurrentWealth()
	{
		int wealthLevel = GetWealthLevel();
		// Falls back to tier 0 when the index is out of range.
		if (wealthLevel < 0 || wealthLevel >= WealthLevelData.datas.Length)
		{
			return WealthLevelData.datas[0];
		}
		return WealthLevelData.datas[wealthLevel];
	}

	public static int GetGoodWealthByGID(int GID)
	{
		for (int i = WealthInfoData.datas.Length - 1; i >= 0; i--)
		{
			if (WealthInfoData.datas[i].GID == GID)
			{
				return WealthInfoData.datas[i].wealth;
			}
		}
		return 0;
	}

	public static int GetGoodWealthByGoodID(int goodID)
	{
		for (int i = WealthInfoData.datas.Length - 1; i >= 0; i--)
		{
			if (WealthInfoData.datas[i].goodID == goodID)
			{
				return WealthInfoData.datas[i].wealth;
			}
		}
		return 0;
	}

	public static int GetWealthLevel()
	{
		return GetWealthLevelByWealth(Wealth);
	}

	public static WealthLevel GetWealthLevel(int wealth)
	{
		return WealthLevelData.datas[GetWealthLevelByWealth(wealth)];
	}

	public static int GetWealthLevelByWealth(int wealth)
	{
		for (int i = WealthLevelData.datas.Length - 1; i >= 0; i--)
		{
			if (wealth >= WealthLevelData.datas[i].wealthBegin)
			{
				return WealthLevelData.datas[i].id;
			}
		}
		// Wealth below every wealthBegin, such as a negative value, maps to tier 0.
		return 0;
	}

	public static void UpdateWealth()
	{
		// Counts 1 per coin and 2000 per N2O: 50 coins and 3 N2O give 6050 before cars and paints
		// are added.
		int total = GameSettings.CountCoin * GetGoodWealthByGoodID(0);
		total += GameSettings.CountN2O * GetGoodWealthByGoodID(3);
		total += CarInfoManager.GetUnlockCarsWealth();
		total += PaintInfoManager.GetUnlockedPaintsWealth();
		Wealth = total;
	}
}
