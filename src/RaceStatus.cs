/// <summary>
/// Race states with explicit values from -1 to 9; _MAX is 10, one past ARPaused.
/// </summary>
public enum RaceStatus
{
	_MAX = 10,
	ARPaused = 9,
	Idle = 0,
	Invalid = -1,
	Paused = 3,
	Racing = 2,
	Ready = 1,
	Resume = 4,
	StopAfterGamePB = 8,
	Stoped = 5,
	StopPB = 7,
	WaitPB = 6
}
