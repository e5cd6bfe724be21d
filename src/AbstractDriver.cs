using UnityEngine;

/// <summary>
/// Drives a car through a set of states; each state registers itself here when it is built.
/// Used as it is for a replayed car, whose states are its recorded frames.
/// </summary>
public class AbstractDriver
{
	public enum DriverState
	{
		LF,	// line following
		LT,	// lane change
		DI,	// drift in
		DD,	// drift, swinging back
		DH,	// drift hold
		DS	// drift stop
	}

	protected internal WMVehicle car;

	protected internal WMRaceWayAwareness wayKnow;

	protected internal PE_IUserInput userInput;

	protected AbstractDriverState currentStateHolder;

	protected AbstractDriver.DriverState currentStateIndex;

	protected float currentTime;

	internal AbstractDriverState[] states = new AbstractDriverState[6];

	public AbstractDriver(WMVehicle car, WMRaceWayAwareness wayKnow) : this(car, wayKnow, null)
	{
	}

	public AbstractDriver(WMVehicle car, WMRaceWayAwareness wayKnow, PE_IUserInput userInput)
	{
		this.car = car;
		this.wayKnow = wayKnow;
		this.userInput = userInput;
	}

	public void Switch2State(AbstractDriver.DriverState state, float arg1, float arg2, float arg3)
	{
		AbstractDriver.DriverState from = currentStateIndex;
		if (currentStateHolder != null)
		{
			currentStateHolder.OnLeave(state);
		}
		currentStateIndex = state;
		currentStateHolder = states[(int)state];
		currentTime = 0f;
		currentStateHolder.OnEnter(from, arg1, arg2, arg3);
	}

	public void OnSectionChanged(bool next)
	{
		if (currentStateHolder != null)
		{
			currentStateHolder.OnSectionChanged(next);
		}
	}

	public virtual void Update()
	{
	}

	public virtual void FixedUpdate()
	{
	}

	/// <summary>
	/// Back to line following, as at the start of a race.
	/// </summary>
	public virtual void Reset()
	{
		if (states[(int)DriverState.LF] != null)
		{
			Switch2State(DriverState.LF, 0f, 0f, 0f);
		}
	}
}
