/*
 * Sensor drift-decay state. Update eases the body angle toward steer × 40 by deltaTime per frame.
 * When stable steer opposes the rotation, Check picks DS if its magnitude is below 0.9 and DI if
 * stronger.
 */
using UnityEngine;

public class SensorStateDD : AbstractDriverState
{
    public SensorStateDD(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.DD)
    {
    }

    public override bool Check(float steerTarget)
    {
        if ((steerTarget * this.car.BodyRotationAngle) < 0f)
        {
            if (Mathf.Abs(steerTarget) < DriverSensor.DRIFT_REVERSE_STEER)
            {
                base.Switch2State(AbstractDriver.DriverState.DS, 0f, 0f, 0f);
            }
            else
            {
                base.Switch2State(AbstractDriver.DriverState.DI, 0f, 0f, 0f);
            }
        }
        return false;
    }

    public override void Update(float currentTime)
    {
        this.car.BodyRotationAngle = Mathf.Lerp(this.car.BodyRotationAngle, this.car.carSteer * 40f, Time.deltaTime);
        // Once the angle drops more than 1 below the target, DH takes over. Example: steer 0.5
        // gives target 20, and angle 18 switches.
        if (Mathf.Abs(this.car.BodyRotationAngle) < (Mathf.Abs(this.car.carSteer * 40f) - 1f))
        {
            base.Switch2State(AbstractDriver.DriverState.DH, 0f, 0f, 0f);
        }
    }
}
