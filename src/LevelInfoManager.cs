using UnityEngine;

public class LevelInfoManager
{
	private const string EXAM_COUNT = "ExamCount";

	private static int selectedLevelId;

	/// <summary>
	/// Opens the first chapter and the exam chapter with their first levels; later ones open as
	/// levels are passed (LevelInfo.SaveRecord) and ranks are reached (ArchiveInfoManager).
	/// </summary>
	public static void Init()
	{
		ChapterInfoData.datas[0].UnlockChapterImmidietly(null);
		GetExamChapter().UnlockChapterImmidietly(null);
	}

	public static void UnlockLevel(int levelId)
	{
		PlayerPrefs.SetInt(Constant.GetKeyLevelLocked(levelId), -1);
	}

	public static ChapterInfo GetChapterInfoById(int chapterId)
	{
		return ChapterInfoData.datas[chapterId];
	}

	public static ChapterInfo GetExamChapter()
	{
		return ChapterInfoData.datas[ChapterInfoData.CHAPTER_EXAM];
	}

	public static LevelInfo GetSelectedLevelInfo()
	{
		return LevelInfoData.datas[selectedLevelId];
	}

	public static void SetSelectedLevelInfo(int levelId)
	{
		selectedLevelId = levelId;
	}

	public static bool IsLevelLocked(int chapterId, int levelId)
	{
		return GameSettings.GetChapterLocked(GetChapterInfoById(chapterId)) || GameSettings.GetLevelLocked(LevelInfoData.datas[levelId], null, false);
	}

	/// <summary>
	/// Stars won on all levels.
	/// </summary>
	public static int StarCount
	{
		get
		{
			int count = 0;
			foreach (LevelInfo info in LevelInfoData.datas)
				count += info.UnlockStars;
			return count;
		}
	}

	/// <summary>
	/// Each race uses one attempt of its level; an exam retry bought with its ticket adds one.
	/// </summary>
	public static void UseExam(int levelId)
	{
		PlayerPrefs.SetInt(EXAM_COUNT + levelId, PlayerPrefs.GetInt(EXAM_COUNT + levelId, 0) - 1);
	}

	public static void BuyExam(int levelId)
	{
		PlayerPrefs.SetInt(EXAM_COUNT + levelId, PlayerPrefs.GetInt(EXAM_COUNT + levelId, 0) + 1);
	}
}
