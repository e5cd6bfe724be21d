/*
 * Keeps the player's lifetime skill points in PlayerPrefs as a string and maps them onto the medal
 * table in ArchiveInfoData. Init must run first, because it loads the stored value that the
 * SkillPoint getter parses. Adding points raises the stored total and finds the current rank by
 * scanning thresholds from highest to lowest. Below the top rank, it then unlocks every chapter up
 * to that rank's index. Finding the current rank also pushes the matched index to the platform
 * layer.
 */
using UnityEngine;

public class ArchiveInfoManager
{
	private const string CURRENT_ARCHIVEMENT_SKILL_POINT = "CurrentArchivementSkillPoint";
	
	private static string mSkillPoint;
	
	public static int SkillPoint
	{
		get
		{
			return int.Parse(mSkillPoint);
		}
		set
		{
			// Only increases are stored, so a lower or equal value leaves the total unchanged, as
			// does a negative count passed to AddSkillPoint.
			if (ArchiveInfoManager.SkillPoint < value)
			{
				mSkillPoint = value.ToString();
				PlayerPrefs.SetString(CURRENT_ARCHIVEMENT_SKILL_POINT, mSkillPoint);
			}
		}
	}
	
	public static void AddSkillPoint(int count)
	{
		Debug.Log("Add skill point : " + count);
		SkillPoint = int.Parse(mSkillPoint) + count;
		
		// 解锁章节 Unlock Chapter
		ArchiveInfo info = ArchiveInfoManager.GetCurrentArchivement();
		// At the top rank no chapters are unlocked here; otherwise rank index n unlocks chapters 0
		// through n, e.g. index 2 unlocks the first three.
		if (info.Id != ArchiveInfoData._ID_MAX - 1)
		{
			for (int i = 0; i <= info.Id; i++)
			{
				ChapterInfoData.datas[i].UnlockChapterImmidietly(null);
				Debug.Log("Unlock chapter : " + ChapterInfoData.datas[i].NameString);
			}
		}
	}
	
	/// <summary>
	/// 从档案馆获取档案封包通过ID 
	/// By id to get the archie packet from Archives
	/// </summary>
	public static ArchiveInfo GetArchivementById(int id)
	{
		return ArchiveInfoData.datas[id];
	}
	
	/// <summary>
	/// 通过技巧点从档案馆获取档案封包
	/// Through skills point from Archives get archive packet 
	/// </summary>
	public static ArchiveInfo GetArchivementBySkillPoint(int skillPoint)
	{
		for (int i = ArchiveInfoData._ID_MAX - 1; 0 <= i; i--)
		{
			if (ArchiveInfoData.datas[i].SkillPoint <= skillPoint)
			{
				return ArchiveInfoData.datas[i];
			}
		}
		return ArchiveInfoData.datas[ArchiveInfoData.RANK_1];
	}
	
	/// <summary>
	/// 从档案馆获取档案封包 
	/// Receive archive pack from Archives
	/// </summary>
	public static ArchiveInfo GetCurrentArchivement()
	{
		for (int i = ArchiveInfoData._ID_MAX - 1; 0 <= i; i--)
		{
			if (ArchiveInfoData.datas[i].SkillPoint <= SkillPoint)
			{
				PlatformUtil.Instance.Push_SetArchiveIndex(i);
				return ArchiveInfoData.datas[i];
			}
		}
		return ArchiveInfoData.datas[ArchiveInfoData.RANK_1];
	}
	
	/// <summary>
	/// 通过考试获得的档案数量
	/// Number of archives obtained by exam
	/// </summary>
	public static int PassCount
	{
		get
		{
			int count = 0;
			for (int i = ArchiveInfoData._ID_MAX - 1; 0 <= i; i--)
			{
				if (ArchiveInfoData.datas[i].IsObtainedByExam)
				{
					count++;
				}
			}
			return count;
		}
	}
	
	public static void Init()
	{
		mSkillPoint = PlayerPrefs.GetString(CURRENT_ARCHIVEMENT_SKILL_POINT, "0");
		
		GetCurrentArchivement();
	}
}
