public class LevelInfoData
{
	// Both tracks are raced on the scene Track01; they differ in name, picture and nitro pickups.
	private static readonly TrackInfo TRACK_1 = new TrackInfo("Track01", 730, "TrackPic01", new int[] { 150, 400 }, new string[] { "LR", "C" });
	private static readonly TrackInfo TRACK_2 = new TrackInfo("Track01", 731, "TrackPic02", new int[] { 200, 500 }, new string[] { "C", "LCR" });

	/// <summary>
	/// Levels by id. Chapter c's levels are c * 6 to c * 6 + 5; the exams (chapter 9) follow the last
	/// normal level, so that level's "next" is the first exam. Arguments: id, GID, chapter, race
	/// type, track, reverse, laps, time-trial star times and limit, coins, skill points, ticket good.
	/// </summary>
	public static readonly LevelInfo[] datas = {
		new LevelInfo(0, 30001, 0, RaceType.RANK_NORMAL, TRACK_1, false, 1, null, 300, 100, -1),
		new LevelInfo(1, 30002, 0, RaceType.RANK_NORMAL, TRACK_1, false, 2, null, 350, 120, -1),
		new LevelInfo(2, 30003, 0, RaceType.RANK_HARD, TRACK_1, false, 2, new float[] { 60f, 75f, 90f }, 400, 140, -1),
		new LevelInfo(3, 30004, 0, RaceType.RANK_NORMAL, TRACK_2, true, 2, null, 450, 160, -1),
		new LevelInfo(4, 30005, 0, RaceType.RANK_REALISTIC, TRACK_2, false, 2, null, 500, 180, -1),
		new LevelInfo(5, 30006, 0, RaceType.RANK_NORMAL, TRACK_2, true, 3, null, 600, 200, -1),
		new LevelInfo(6, 30007, 1, RaceType.RANK_NORMAL, TRACK_1, true, 2, null, 650, 220, -1),
		new LevelInfo(7, 30008, 1, RaceType.RANK_HARD, TRACK_2, false, 2, new float[] { 55f, 70f, 85f }, 700, 240, -1),
		new LevelInfo(8, 30009, 1, RaceType.RANK_REALISTIC, TRACK_1, false, 2, null, 750, 260, -1),
		new LevelInfo(9, 30010, 1, RaceType.RANK_NORMAL, TRACK_2, true, 3, null, 800, 280, -1),
		new LevelInfo(10, 30011, 1, RaceType.RANK_HARD, TRACK_1, true, 2, new float[] { 55f, 70f, 85f }, 850, 300, -1),
		new LevelInfo(11, 30012, 1, RaceType.RANK_REALISTIC, TRACK_2, false, 3, null, 1000, 350, -1),
		new LevelInfo(12, 30013, ChapterInfoData.CHAPTER_EXAM, RaceType.RANK_NORMAL, TRACK_1, false, 2, null, 1000, 1000, 60),
		new LevelInfo(13, 30014, ChapterInfoData.CHAPTER_EXAM, RaceType.RANK_NORMAL, TRACK_2, true, 2, null, 1500, 4000, 60),
		new LevelInfo(14, 30015, ChapterInfoData.CHAPTER_EXAM, RaceType.RANK_NORMAL, TRACK_1, true, 3, null, 2000, 8000, 60)
	};
}
