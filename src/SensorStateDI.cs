/*
 * Sensor drift-increase state. OnEnter starts the drift. Update eases the body angle toward steer
 * × 80 at 1.5 × deltaTime and goes to DD within 1 degree of it. Check goes to DS when stable steer
 * is under 0.3 and the angle is under 12.
 */
using UnityEngine;

public class SensorStateDI : AbstractDriverState
{
    private float targetAngle;

    public SensorStateDI(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.DI)
    {
    }

    public override bool Check(float steerTarget)
    {
        if (Mathf.Abs(steerTarget) < DriverSensor.DRIFT_STOP_STEER && Mathf.Abs(this.car.BodyRotationAngle) < DriverSensor.DRIFT_STOP_ANGLE)
        {
            base.Switch2State(AbstractDriver.DriverState.DS, 0f, 0f, 0f);
        }
        return false;
    }

    public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
    {
        this.car.StartDrift();
    }

    public override void Update(float currentTime)
    {
        this.targetAngle = this.car.carSteer * 80f;
        this.car.BodyRotationAngle = Mathf.Lerp(this.car.BodyRotationAngle, this.targetAngle, Time.deltaTime * 1.5f);
        // Example: steer 0.5 targets 40 and switches past 39. With steer 0 the target is 0, so the
        // test holds for any angle and switches at once.
        if (Mathf.Abs(this.car.BodyRotationAngle) > (Mathf.Abs(this.targetAngle) - 1f))
        {
            base.Switch2State(AbstractDriver.DriverState.DD, 0f, 0f, 0f);
        }
    }
}
