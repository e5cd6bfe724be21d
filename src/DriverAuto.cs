/*
 * AI driver. The constructor creates the five automatic states, keeps only the LF state to toggle
 * follower escape, and starts in LF. FrontBlock and HitCar order an LT sidestep only while in LF.
 * Update advances the clock, clears the brake and runs the current state's Update only when its
 * Check did not switch.
 */
using UnityEngine;

public class DriverAuto : AbstractDriver
{
    private AutoStateLF lineFollowState;

    public DriverAuto(WMVehicle car, WMRaceWayAwareness wayKnow, PE_IUserInput userInput) : base(car, wayKnow, userInput)
    {
        this.lineFollowState = new AutoStateLF(this);
        new AutoStateLT(this);
        new AutoStateDI(this);
        new AutoStateDD(this);
        new AutoStateDS(this);
        base.Switch2State(AbstractDriver.DriverState.LF, 0f, 0f, 0f);
    }

    public void EscapeFollow(WMVehicle follower)
    {
        this.lineFollowState.EnableFollowEscape(follower != null);
    }

    public void FrontBlock(WMRaceWayObject target)
    {
        if (this.currentStateIndex == AbstractDriver.DriverState.LF)
        {
            // Example: target left 3 and own left 2 give offset 2, turned as 4 over 0.5, so LT's
            // peak is 16 before turnSpeed scaling.
            float lateralOffset = target.WayAwareness.posInfo.left - this.car.WayAwareness.posInfo.left;
            float turnDuration = 0.5f;

            base.Switch2State(AbstractDriver.DriverState.LT, lateralOffset * 2f, turnDuration, 0.8f);
        }
    }

    public void HitCar(WMRaceWayObject target)
    {
        if (this.currentStateIndex == AbstractDriver.DriverState.LF)
        {
            float lateralOffset = target.WayAwareness.posInfo.left - this.car.WayAwareness.posInfo.left;
            float turnDuration = 0.5f;

            base.Switch2State(AbstractDriver.DriverState.LT, lateralOffset * 2f, turnDuration, 0.8f);
        }
    }

    public override void Update()
    {
        this.currentTime += Time.deltaTime;
        this.car.carBrake = false;

        // A true Check means a switch happened, so this frame's Update is skipped.
        if ((this.currentStateHolder != null) && !this.currentStateHolder.Check(this.currentTime))
        {
            this.currentStateHolder.Update(this.currentTime);
        }
    }
}
