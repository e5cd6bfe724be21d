/*
 * Describes one archive rank: its ids, localized name, icon, skill point value and N2O bonus. It
 * also holds a flag for having been gained by exam, which persists in PlayerPrefs under a key
 * built from the id. The flag is read once in the constructor and written by ObtainByExam.
 * ObtainByExam also raises the manager's SkillPoint to at least this rank's value and unlocks
 * chapters 0 up to this id.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;

public class ArchiveInfo
{
    private int mId;
    private int mGID;
    private int mNameStringId;
    private string mIcon;
    private int mSkillPoint;
    private bool bIsObtainedByExam;
    private int mN2OAddon;

    private const String OBTAIN_ARCHIVE_BY_EXAM = "ObtainArchiveByExam";

    public ArchiveInfo(int id, int gid, int nameStringId, string icon, int skillPoint,int n2oAddon)
    {
        mId = id;
        mGID = gid;
        mNameStringId = nameStringId;
        mIcon = icon;
        mSkillPoint = skillPoint;
        // Example: id 3 reads the key ObtainArchiveByExam3; any stored value other than 1 counts
        // as not obtained.
        bIsObtainedByExam = PlayerPrefs.GetInt(OBTAIN_ARCHIVE_BY_EXAM + mId, 0) == 1;
        mN2OAddon = n2oAddon;
    }

    public String ArchiveName
    {
        get
        {
            return i18n.GetString(mNameStringId);
        }
    }

    public int Id
    {
        get
        {
            return mId;
        }
    }
    public int GID
    {
        get
        {
            return mGID;
        }
    }

    public string Icon
    {
        get
        {
            return mIcon;
        }
    }

    public string IconForeground
    {
        get
        {
            return mIcon + "_foreground";
        }
    }

    public string IconLarge
    {
        get
        {
            // Ranks from RANK_5 upward all use RANK_5's icon as their large icon, indexing datas
            // with the rank constant.
            if (mId >= ArchiveInfoData.RANK_5)
            {
                return ArchiveInfoData.datas[ArchiveInfoData.RANK_5].Icon;
            }
            return Icon;
        }
    }

    public int SkillPoint
    {
        get
        {
            return mSkillPoint;
        }
    }

    public bool IsObtainedByExam
    {
        get
        {
            return bIsObtainedByExam;
        }
    }

    // 通过等级考试获得存档
    public void ObtainByExam()
    {
        bIsObtainedByExam = true;
        PlayerPrefs.SetInt(OBTAIN_ARCHIVE_BY_EXAM + mId, 1);
        // Only raises SkillPoint; a higher existing value is kept.
        if (ArchiveInfoManager.SkillPoint < mSkillPoint)
        {
            ArchiveInfoManager.SkillPoint = mSkillPoint;
        }
        // Unlocks chapters 0 through Id inclusive; for example, Id 2 unlocks chapters 0, 1 and 2.
        for (int chapterId = 0; chapterId < Id+1; chapterId++)
        {
            ChapterInfoData.datas[chapterId].UnlockChapterImmidietly(null);
        }
    }

    public int N2OAddon
    {
        get { return mN2OAddon; }
    }
}
