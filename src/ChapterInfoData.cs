public class ChapterInfoData
{
	public const int CHAPTER_EXAM = 9;

	/// <summary>
	/// Chapters by id: 0 and 1 hold the normal levels, 2 to 8 none yet, 9 the exams. Ranks unlock
	/// chapters by index (ArchiveInfoManager), so all ten are here.
	/// </summary>
	public static readonly ChapterInfo[] datas = {
		new ChapterInfo(0, 750),
		new ChapterInfo(1, 751),
		new ChapterInfo(2, 752),
		new ChapterInfo(3, 752),
		new ChapterInfo(4, 752),
		new ChapterInfo(5, 752),
		new ChapterInfo(6, 752),
		new ChapterInfo(7, 752),
		new ChapterInfo(8, 752),
		new ChapterInfo(CHAPTER_EXAM, 759)
	};
}
