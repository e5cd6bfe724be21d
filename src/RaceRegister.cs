/// <summary>
/// One racer's entry in a race: its car, its laps, and at the end its place, time and how it
/// finished (RaceConst.RACE_FINISHED_*).
/// </summary>
public class RaceRegister
{
	public VehicleInfo vehicle;

	public RaceLapRecord[] laps = new RaceLapRecord[RaceConst.MAX_CIRCLES];

	public int standing;

	public float totalTime;

	public int finishedStatus;

	public RaceRegister()
	{
		Reset();
	}

	public void Reset()
	{
		for (int i = 0; i < laps.Length; i++)
		{
			laps[i] = new RaceLapRecord();
		}
		standing = 0;
		totalTime = 0f;
		finishedStatus = RaceConst.RACE_FINISHED_SUCCESS;
	}

	public int TotalCrashRoadCount
	{
		get
		{
			int count = 0;
			foreach (RaceLapRecord lap in laps)
			{
				count += lap.crashRoadSideCount;
			}
			return count;
		}
	}

	public int TotalN2OFireCount
	{
		get
		{
			int count = 0;
			foreach (RaceLapRecord lap in laps)
			{
				count += lap.n2oFireCount;
			}
			return count;
		}
	}
}
