/*
 * Sensor line-follow state. It enters DI with the brake on, car steer beyond ±0.3 and speed at 75
 * km/h or more. It reads carSteer directly, not the stable steer argument.
 */
using UnityEngine;

public class SensorStateLF : AbstractDriverState
{
    public SensorStateLF(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.LF)
    {
    }

    public override bool Check(float steerTarget)
    {
        if (this.car.carBrake)
        {
            if ((this.car.carSteer > 0.3f) || (this.car.carSteer < -0.3f))
            {
                if (this.car.carSpeedKM >= 75f)
                {
                    base.Switch2State(AbstractDriver.DriverState.DI, 0f, 0f, 0f);
                    return true;
                }
            }
        }
        return false;
    }
}
