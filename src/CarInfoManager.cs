using System.Collections.Generic;
using UnityEngine;

public class CarInfoManager
{
	/// <summary>
	/// Cars by id; the GIDs are those of WealthInfoData's car goods 6 to 21.
	/// </summary>
	private static readonly CarInfo[] datas = {
		new CarInfo(0, 40007, "Bolt", "Car01", false, 160, 9),
		new CarInfo(1, 40008, "Viper", "Car02", true, 170, 8),
		new CarInfo(2, 40009, "Comet", "Car03", true, 180, 8),
		new CarInfo(3, 40010, "Falcon", "Car04", true, 185, 7),
		new CarInfo(4, 40012, "Raptor", "Car05", true, 190, 7),
		new CarInfo(5, 40011, "Storm", "Car06", true, 195, 7),
		new CarInfo(6, 40013, "Blaze", "Car07", true, 200, 6),
		new CarInfo(7, 40017, "Phantom", "Car08", true, 205, 6),
		new CarInfo(8, 40014, "Cobra", "Car09", true, 210, 6),
		new CarInfo(9, 40015, "Mirage", "Car10", true, 215, 5),
		new CarInfo(10, 40016, "Tempest", "Car11", true, 220, 5),
		new CarInfo(11, 40018, "Titan", "Car12", true, 225, 5),
		new CarInfo(12, 40019, "Vortex", "Car13", true, 230, 4),
		new CarInfo(13, 40020, "Spectre", "Car14", true, 240, 4),
		new CarInfo(14, 40021, "Nova", "Car15", true, 250, 4),
		new CarInfo(15, 40022, "Zenith", "Car16", true, 260, 3)
	};

	/// <summary>
	/// The car the award-rank race is driven with.
	/// </summary>
	public static int AwardRankFitCarIndex = 0;

	public static void Init()
	{
		// GameSettings.LoadData does not read the main car; it is read here.
		GameSettings.MainCarId = PlayerPrefs.GetInt("main_car_id", datas[0].Id);
	}

	public static void ChangeCarById(int id)
	{
		GameSettings.MainCarId = id;
	}

	public static int CurrentCarId()
	{
		return GameSettings.MainCarId;
	}

	public static CarInfo GetCurrentCarInfo()
	{
		return GetCarInfoById(GameSettings.MainCarId);
	}

	public static CarInfo GetCarInfoById(int id)
	{
		return datas[id];
	}

	public static CarInfo GetCarInfoByGID(int gid)
	{
		foreach (CarInfo info in datas)
		{
			if (info.GID == gid)
				return info;
		}
		return null;
	}

	/// <summary>
	/// The id of the car with this GID, or the first car's for a GID that has none.
	/// </summary>
	public static int GetCarIdByGID(int gid)
	{
		CarInfo info = GetCarInfoByGID(gid);
		return info != null ? info.Id : datas[0].Id;
	}

	/// <summary>
	/// Each level adds 5 km/h.
	/// </summary>
	public static int GetCarMaxSpeed(int carId, int level)
	{
		return datas[carId].MaxSpeed + 5 * level;
	}

	/// <summary>
	/// Every two levels take a second off the 0 to 100 time, down to 2 s.
	/// </summary>
	public static int GetCarAccele(int carId, int level)
	{
		return System.Math.Max(2, datas[carId].Accele - level / 2);
	}

	/// <summary>
	/// GIDs of the unlocked cars.
	/// </summary>
	public static int[] GetUnlockCars()
	{
		List<int> gids = new List<int>();
		foreach (CarInfo info in datas)
		{
			if (!info.IsLocked)
				gids.Add(info.GID);
		}
		return gids.ToArray();
	}

	public static int GetUnlockCarsWealth()
	{
		int wealth = 0;
		foreach (int gid in GetUnlockCars())
			wealth += WealthManager.GetGoodWealthByGID(gid);
		return wealth;
	}
}
