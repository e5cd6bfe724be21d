/// <summary>
/// The level of an award-rank match: the track, direction, laps and race type of the level it is
/// raced on, with no coins or skill points of its own.
/// </summary>
public class LevelInfoMatch : LevelInfo
{
	public LevelInfoMatch(LevelInfo level)
		: base(level.Id, level.GID, level.ChapterId, level.RaceType.Id, level.TrackInfo, level.IsReverse, level.RoundAmount, level.TimeLimitPassStandard, 0, 0, -1)
	{
	}
}
