/// <summary>
/// One state of a driver; it registers itself with its driver when built.
/// </summary>
public class AbstractDriverState
{
	protected AbstractDriver driver;

	protected WMVehicle car;

	protected WMRaceWayAwareness wayKnow;

	protected PE_IUserInput userInput;

	public AbstractDriverState(AbstractDriver driver, AbstractDriver.DriverState state)
	{
		this.driver = driver;
		this.car = driver.car;
		this.wayKnow = driver.wayKnow;
		this.userInput = driver.userInput;
		driver.states[(int)state] = this;
	}

	protected WMSectionPositionInfo posInfo
	{
		get { return wayKnow.posInfo; }
	}

	/// <summary>
	/// Returns true when it switched to another state.
	/// </summary>
	public virtual bool Check(float currentTime)
	{
		return false;
	}

	public virtual void Update(float currentTime)
	{
	}

	public virtual void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
	{
	}

	public virtual void OnLeave(AbstractDriver.DriverState stateTo)
	{
	}

	public virtual void OnSectionChanged(bool next)
	{
	}

	protected void Switch2State(AbstractDriver.DriverState state, float arg1, float arg2, float arg3)
	{
		driver.Switch2State(state, arg1, arg2, arg3);
	}
}
