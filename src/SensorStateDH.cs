/*
 * Sensor drift-hold state. Update eases the body angle toward steer × 40 at 1.5 × deltaTime. Check
 * always returns false, even after switching.
 */
using UnityEngine;

public class SensorStateDH : AbstractDriverState
{
    public SensorStateDH(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.DH)
    {
    }

    public override bool Check(float steerTarget)
    {
        // The small-angle stop takes priority; otherwise stable steer opposing the rotation picks
        // DS below 0.9 and DI at 0.9 or more.
        if (Mathf.Abs(this.car.BodyRotationAngle) < DriverSensor.DRIFT_STOP_ANGLE)
        {
            base.Switch2State(AbstractDriver.DriverState.DS, 0f, 0f, 0f);
        }
        else if ((steerTarget * this.car.BodyRotationAngle) < 0f)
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
        this.car.BodyRotationAngle = Mathf.Lerp(this.car.BodyRotationAngle, this.car.carSteer * 40f, Time.deltaTime * 1.5f);
    }
}
