/*
 * Screen drift-decay state. OnEnter ramps the step against the body angle's sign over 0.1, and
 * Update adds the step each tick, going to DS below 10 degrees. A pressed steer reenters DI when
 * it opposes the rotation or the angle is under 40.
 */
using UnityEngine;

public class ScreenStateDD : ScreenStateD
{
    public ScreenStateDD(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.DD)
    {
    }

    public override bool Check(float currentTime)
    {
        int steerPressed = base.userInput.CarSteerPressed;

        if (steerPressed != 0)
        {
            // A product of zero or less means the press opposes the rotation or the angle is zero.
            if ((steerPressed * this.car.BodyRotationAngle) <= 0f)
            {
                base.Switch2State(AbstractDriver.DriverState.DI, 0f, 0f, 0f);
                return true;
            }
            if (Mathf.Abs(this.car.BodyRotationAngle) < 40f)
            {
                base.Switch2State(AbstractDriver.DriverState.DI, 0f, 0f, 0f);
                return true;
            }
        }
        return false;
    }

    public override void OnEnter(AbstractDriver.DriverState stateFrom, float decSpeed, float arg2, float arg3)
    {
        // Example: angle 30 and decSpeed 0.5 give a target of -0.5 before scaling.
        base.SetStepChangedInformation(-Mathf.Sign(base.car.BodyRotationAngle) * decSpeed, 0.1f);
    }

    public override void Update(float moveStep)
    {
        this.car.BodyRotationAngle += moveStep;
        
        if (Mathf.Abs(this.car.BodyRotationAngle) < DriverScreen.DRIFT_STOP_ANGLE)
        {
            base.Switch2State(AbstractDriver.DriverState.DS, 0f, 0f, 0f);
        }
    }
}
