/// <summary>
/// Static table of ten medal ranks; each RANK_ constant is both a rank id and its index into datas,
/// and _ID_MAX is the entry count. Lookups elsewhere index datas directly and scan it from the top,
/// so entries must stay in rank order with rising SkillPoint thresholds.
/// </summary>
public class ArchiveInfoData
{ 
	public const int RANK_1 = 0;
	public const int RANK_2 = 1;
	public const int RANK_3 = 2;
	public const int RANK_4 = 3;
	public const int RANK_5 = 4;
	public const int RANK_6 = 5;
	public const int RANK_7 = 6;
	public const int RANK_8 = 7;
	public const int RANK_9 = 8;
	public const int RANK_10 = 9;
	public const int _ID_MAX = 10;
	
	public static readonly ArchiveInfo[] datas = 
	{
		new ArchiveInfo(RANK_1, 50001, 531, "medal_01", 0, 30),
		new ArchiveInfo(RANK_2, 50002, 532, "medal_02", 1000, 35),
		new ArchiveInfo(RANK_3, 50003, 533, "medal_03", 4000, 40),
		new ArchiveInfo(RANK_4, 50004, 534, "medal_04", 8000,45),
		new ArchiveInfo(RANK_5, 50005, 535, "medal_05", 15000, 50),
		new ArchiveInfo(RANK_6, 50006, 536, "medal_06", 25000, 55),
		new ArchiveInfo(RANK_7, 50007, 537, "medal_07", 40000, 60),
		new ArchiveInfo(RANK_8, 50008, 538, "medal_08", 60000, 65),
		new ArchiveInfo(RANK_9, 50009, 539, "medal_09", 100000, 70), 
		new ArchiveInfo(RANK_10,50010, 540, "medal_10", 200000, 75)
	};
}
