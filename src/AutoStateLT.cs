/*
 * Lateral-turn state. OnEnter takes an offset, a duration and a ramp fraction. Steering rises
 * linearly from 0 to a peak at the ramp time, then falls back to 0 at the duration, when Check
 * returns to LF.
 */
using UnityEngine;

public class AutoStateLT : AbstractDriverState
{
    private const float MaxSteerAngle = 20f;
    private float peakSteer;
    private float rampTime;
    private float duration;

    public AutoStateLT(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.LT)
    {
    }

    public override bool Check(float currentTime)
    {
        if (currentTime >= this.duration)
        {
            base.Switch2State(AbstractDriver.DriverState.LF, 0f, 0f, 0f);
            return true;
        }
        return false;
    }

    public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
    {
        // The area of the triangle, 0.5 × peak × duration, equals the offset. Example: offset 6
        // over 0.5 gives 24, clamped to 20.
        this.peakSteer = (2f * arg1) / arg2;
        if (Mathf.Abs(this.peakSteer) > MaxSteerAngle)
        {
            this.peakSteer = Mathf.Sign(this.peakSteer) * MaxSteerAngle;
        }
        this.rampTime = arg3 * arg2;
        this.duration = arg2;
    }

    public override void Update(float currentTime)
    {
        if (currentTime < this.rampTime)
        {
            // Dividing by turnSpeed turns the angle into the Steer input.
            this.car.Steer(Mathf.Lerp(0f, this.peakSteer, currentTime / this.rampTime) / this.car.turnSpeed);
        }
        else if (currentTime < this.duration)
        {
            this.car.Steer(Mathf.Lerp(this.peakSteer, 0f, (currentTime - this.rampTime) / (this.duration - this.rampTime)) / this.car.turnSpeed);
        }
    }
}
