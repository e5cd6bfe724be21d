/*
 * Sensor drift-stop state. OnEnter zeroes the car's stop timer, stores the angle and scales the
 * unwind time to it. Update mirrors the state time into the timer and unwinds linearly to zero,
 * then goes to LF. Leaving stops the drift.
 */
using UnityEngine;

public class SensorStateDS : AbstractDriverState
{
    private float startAngle;
    private float stopDuration;

    public SensorStateDS(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.DS)
    {
    }

    public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
    {
        this.car.driftStopTime = 0f;
        this.startAngle = this.car.BodyRotationAngle;
        // Every 12 degrees of angle adds 0.3 s: 24 degrees takes 0.6 s, and angle 0 gives 0, so
        // the first update with positive time leaves.
        this.stopDuration = Mathf.Abs(this.startAngle) / DriverSensor.DRIFT_STOP_ANGLE * DriverSensor.DRIFT_STOP_TIME;
    }

    public override void OnLeave(AbstractDriver.DriverState stateTo)
    {
        this.car.StopDrift();
    }

    public override void Update(float currentTime)
    {
        // currentTime is the time in this state: the driver's clock restarts at each switch.
        this.car.driftStopTime = currentTime;
        if (currentTime > this.stopDuration)
        {
            base.Switch2State(AbstractDriver.DriverState.LF, 0f, 0f, 0f);
        }
        else
        {
            this.car.BodyRotationAngle = (float) PennerDoubleAnimation.Linear(currentTime, this.startAngle, -this.startAngle, this.stopDuration);
        }
    }
}
