using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One chapter and its levels, in order. Its lock state is kept in PlayerPrefs (GameSettings).
/// </summary>
public class ChapterInfo
{
	private int mId;
	private int mNameStringId;
	private List<LevelInfo> mLevelInfos = new List<LevelInfo>();

	public ChapterInfo(int id, int nameStringId)
	{
		mId = id;
		mNameStringId = nameStringId;
		foreach (LevelInfo info in LevelInfoData.datas)
		{
			if (info.ChapterId == id)
				mLevelInfos.Add(info);
		}
	}

	public int Id { get { return mId; } }

	public string NameString { get { return i18n.GetString(mNameStringId); } }

	public List<LevelInfo> LevelInfos { get { return mLevelInfos; } }

	/// <summary>
	/// The place in the chapter (Id % 6) of its last unlocked level, 0 when none is.
	/// </summary>
	public int CurrentUnlockLevel
	{
		get
		{
			int current = 0;
			foreach (LevelInfo info in mLevelInfos)
			{
				if (!GameSettings.GetLevelLocked(info, null, false))
					current = info.Id % 6;
			}
			return current;
		}
	}

	/// <summary>
	/// Unlocks the chapter and its first level.
	/// </summary>
	public void UnlockChapterImmidietly(string msg)
	{
		PlayerPrefs.SetInt(Constant.GetKeyChapterLocked(mId), -1);
		if (mLevelInfos.Count > 0)
			LevelInfoManager.UnlockLevel(mLevelInfos[0].Id);
	}
}
