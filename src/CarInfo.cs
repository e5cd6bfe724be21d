using UnityEngine;

/// <summary>
/// One car: GID is its id on the server and in the wealth table, Alias the name of its model.
/// </summary>
public class CarInfo
{
	private int mId;
	private int mGID;
	private string mCarName;
	private string mAlias;
	private bool bLockedAtStart;
	private int mMaxSpeed;
	private int mAccele;

	public CarInfo(int id, int gid, string carName, string alias, bool lockedAtStart, int maxSpeed, int accele)
	{
		mId = id;
		mGID = gid;
		mCarName = carName;
		mAlias = alias;
		bLockedAtStart = lockedAtStart;
		mMaxSpeed = maxSpeed;
		mAccele = accele;
	}

	public int Id { get { return mId; } }

	public int GID { get { return mGID; } }

	public string CarName { get { return mCarName; } }

	public string Alias { get { return mAlias; } }

	/// <summary>
	/// Top speed in km/h at level 0.
	/// </summary>
	public int MaxSpeed { get { return mMaxSpeed; } }

	/// <summary>
	/// Seconds from 0 to 100 km/h at level 0.
	/// </summary>
	public int Accele { get { return mAccele; } }

	/// <summary>
	/// The saved state (GameSettings.SetCarLocked) or, until one is saved, the table's.
	/// </summary>
	public bool IsLocked
	{
		get { return PlayerPrefs.GetInt(Constant.GetKeyCarLocked(mId), bLockedAtStart ? 1 : -1) == 1; }
	}

	public void UnlockCarImmediately(string msg)
	{
		GameSettings.UnlockCar(this);
	}
}
