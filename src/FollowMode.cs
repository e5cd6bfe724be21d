/// <summary>
/// Whether a car runs in the slipstream of the car ahead (WMCar.OnFollowChanged).
/// </summary>
public enum FollowMode
{
	NONE,
	BEHIND
}
