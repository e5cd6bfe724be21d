/// <summary>
/// One opponent of a level: its driving (level, group, compensation, rotation, N2O, rhythm
/// "Stale", "Surpass" or "Lead", crush, block, unfollow) and its car (id, paint, top speed in km/h,
/// seconds to 100 km/h).
/// </summary>
public class AIInfo
{
	protected int mId;
	protected int mGID;
	protected int mLevelId;
	protected int mAILevel;
	protected int mCarId;
	protected int mCarPaintId;
	protected int mAIGroup;
	protected int mAICompensate;
	protected int mAIRotate;
	protected internal int mAIN2OAmount;
	protected string mAIRhythmType;
	protected int mAICrush;
	protected int mAIBlock;
	protected int mAIUnfollow;
	protected internal int mMaxSpeed;
	protected internal int mAccele;

	protected AIInfo()
	{
	}

	public AIInfo(int id, int gid, int levelId, int aiLevel, int carId, int carPaintId,
				  int aiGroup, int aiCompensate, int aiRotate, int ain2oAmount, string aiRhythmType, int aiCrush, int aiBlock, int aiUnfollow,
				  int maxSpeed, int accele)
	{
		mId = id;
		mGID = gid;
		mLevelId = levelId;
		mAILevel = aiLevel;
		mCarId = carId;
		mCarPaintId = carPaintId;
		mAIGroup = aiGroup;
		mAICompensate = aiCompensate;
		mAIRotate = aiRotate;
		mAIN2OAmount = ain2oAmount;
		mAIRhythmType = aiRhythmType;
		mAICrush = aiCrush;
		mAIBlock = aiBlock;
		mAIUnfollow = aiUnfollow;
		mMaxSpeed = maxSpeed;
		mAccele = accele;
	}

	public int LevelId
	{
		get { return mLevelId; }
	}

	/// <summary>
	/// The driver's name and face; table opponents have none (AIInfoMatch's come from the server).
	/// </summary>
	public virtual RoleInfo RoleInfo
	{
		get { return null; }
	}
}
