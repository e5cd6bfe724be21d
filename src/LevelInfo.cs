using UnityEngine;

/// <summary>
/// One level: Id % 6 is its place in its chapter. Its best time (in hundredths) and its stars are
/// kept in PlayerPrefs; TimeLimitPassStandard holds a time trial's three-star and two-star times
/// and its time limit; TicketInfo is the good an exam retry costs, or null.
/// </summary>
public class LevelInfo
{
	private const string LEVEL_RECORD = "LevelRecord";
	private const string LEVEL_STARS = "LevelStars";

	private int mId;
	private int mGID;
	private int mChapterId;
	private RaceType mRaceType;
	private TrackInfo mTrackInfo;
	private bool bIsReverse;
	private int mRoundAmount;
	private float[] mTimeLimitPassStandard;
	private int mAwardCoin;
	private int mAwardSkillPoint;
	private int mTicketShopId;

	public LevelInfo(int id, int gid, int chapterId, int raceType, TrackInfo trackInfo, bool isReverse, int roundAmount,
					 float[] timeLimitPassStandard, int awardCoin, int awardSkillPoint, int ticketShopId)
	{
		mId = id;
		mGID = gid;
		mChapterId = chapterId;
		mRaceType = new RaceType(raceType);
		mTrackInfo = trackInfo;
		bIsReverse = isReverse;
		mRoundAmount = roundAmount;
		mTimeLimitPassStandard = timeLimitPassStandard;
		mAwardCoin = awardCoin;
		mAwardSkillPoint = awardSkillPoint;
		mTicketShopId = ticketShopId;
	}

	public int Id { get { return mId; } }

	public int GID { get { return mGID; } }

	public int ChapterId { get { return mChapterId; } }

	public RaceType RaceType { get { return mRaceType; } }

	public TrackInfo TrackInfo { get { return mTrackInfo; } }

	public bool IsReverse { get { return bIsReverse; } }

	public int RoundAmount { get { return mRoundAmount; } }

	public float[] TimeLimitPassStandard { get { return mTimeLimitPassStandard; } }

	public int CurrentMostCoin { get { return mAwardCoin; } }

	public int CurrentMostSkillPoint { get { return mAwardSkillPoint; } }

	public ShopInfo TicketInfo
	{
		get { return mTicketShopId < 0 ? null : ShopInfoData.datas[mTicketShopId]; }
	}

	/// <summary>
	/// Best time in seconds, 0 while the level has none.
	/// </summary>
	public float RecordTime
	{
		get { return PlayerPrefs.GetInt(LEVEL_RECORD + mId, 0) / 100f; }
	}

	/// <summary>
	/// Stars won on this level, 0 to 3.
	/// </summary>
	public int UnlockStars
	{
		get { return PlayerPrefs.GetInt(LEVEL_STARS + mId, 0); }
	}

	/// <summary>
	/// Called for a passing run: keeps the hero's time and the stars it won (3 less its place, or
	/// by the time trial's times; kept only when more, none in exams), marks the level passed and
	/// opens the next one.
	/// </summary>
	public void SaveRecord(RaceRegister hero)
	{
		PlayerPrefs.SetInt(LEVEL_RECORD + mId, (int)(hero.totalTime * 100));
		int stars = 3 - hero.standing;
		if (mRaceType.Id == RaceType.RANK_HARD)
			stars = hero.totalTime < mTimeLimitPassStandard[0] ? 3 : (hero.totalTime < mTimeLimitPassStandard[1] ? 2 : 1);
		if (mChapterId != ChapterInfoData.CHAPTER_EXAM && stars > UnlockStars)
			PlayerPrefs.SetInt(LEVEL_STARS + mId, stars);
		GameSettings.SetLevelFirstPass(mId, true);
		LevelInfoManager.UnlockLevel(mId + 1);
	}
}
