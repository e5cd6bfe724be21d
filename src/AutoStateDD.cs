/// <summary>
/// Drift through the turn for computer cars: holds the body angle until the car has left the
/// turning section, then hands over to DS.
/// </summary>
public class AutoStateDD : AbstractDriverState
{
	private int sectionsLeft;

	public AutoStateDD(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.DD)
	{
	}

	public override bool Check(float currentTime)
	{
		if (sectionsLeft <= 0)
		{
			base.Switch2State(AbstractDriver.DriverState.DS, 0f, 0f, 0f);
			return true;
		}
		return false;
	}

	public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
	{
		// Still before the turn: the drift lasts into it and out of it.
		sectionsLeft = (wayKnow.current.driftAngle != 0) ? 1 : 2;
	}

	public override void OnSectionChanged(bool next)
	{
		if (next)
		{
			sectionsLeft--;
		}
	}
}
