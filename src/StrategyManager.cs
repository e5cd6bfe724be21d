/// <summary>
/// The hero's race events that the race manager passes on to the race screen.
/// </summary>
public class StrategyManager
{
	public enum HeroEvent
	{
		CrashAI,
		CrashRoadSide,
		DriftStart,
		DriftStop,
		FireNitro,
		FireNitroEnd,
		DriftNitro,
		DriftNitroEnd
	}
}
