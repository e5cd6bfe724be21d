/*
 * Screen drift-stop state. OnEnter zeroes the car's stop timer and stores the angle, and Update
 * adds frame time, unwinding the angle until 0.4 s pass and LF takes over. Check never switches.
 * Leaving stops the drift and zeroes the driver's step.
 */
using UnityEngine;

public class ScreenStateDS : ScreenStateD
{
    private float startAngle;

    public ScreenStateDS(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.DS)
    {
    }

    public override bool Check(float currentTime)
    {
        return false;
    }

    public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
    {
        this.car.driftStopTime = 0f;
        this.startAngle = this.car.BodyRotationAngle;
    }

    public override void OnLeave(AbstractDriver.DriverState stateTo)
    {
        this.car.StopDrift();
        // Zeroing the step makes the next ramp start from 0.
        base.ResetStepChangedInformation();
    }

    public override void Update(float moveStep)
    {
        // The timer advances by frame time, not by the moveStep argument, which this state
        // ignores.
        this.car.driftStopTime += Time.deltaTime;
        if (this.car.driftStopTime >= DriverScreen.DRIFT_STOP_TIME)
        {
            base.Switch2State(AbstractDriver.DriverState.LF, 0f, 0f, 0f);
        }
        else
        {
            // Linear unwind to zero over DRIFT_STOP_TIME.
            this.car.BodyRotationAngle = (float) PennerDoubleAnimation.Linear(this.car.driftStopTime, this.startAngle, -this.startAngle, DriverScreen.DRIFT_STOP_TIME);
        }
    }
}
