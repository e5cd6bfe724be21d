using UnityEngine;

public class SensorStateDH : AbstractDriverState
{
    public SensorStateDH(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.DH)
    {
    }

    public override bool Check(float steerTarget)
    {
        // Below 12° the drift ends whatever the tilt.
        if (Mathf.Abs(this.wmh1_0.BodyRotationAngle) < 12f)
        {
            base.Switch2State(AbstractDriver.DriverState.DS, 0f, 0f, 0f);
        }
        else if ((steerTarget * this.wmh1_0.BodyRotationAngle) < 0f)
        {
            if (Mathf.Abs(steerTarget) < 0.9f)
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
        // Eases 1.5 times faster than DD towards the same 40° target.
        this.wmh1_0.BodyRotationAngle = Mathf.Lerp(this.wmh1_0.BodyRotationAngle, this.wmh1_0.carSteer * 40f, Time.deltaTime * 1.5f);
    }
}
