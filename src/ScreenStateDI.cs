/*
 * Screen drift-increase state. OnEnter starts the drift, records the pressed direction, sets a
 * target of ±40 and an overshoot limit, and ramps the step. Update adds the step while the angle
 * stays in bounds. With a limit above 45 it goes to DD on reaching the limit; otherwise it goes to
 * DH on reaching the target. Check sends a release to DD and reenters DI on an opposite press,
 * which turns toward the new side.
 */
using UnityEngine;

public class ScreenStateDI : ScreenStateD
{
    private float targetAngle;
    private float angleLimit;
    private float startAngle;
    private int steerDirection;
    private bool enteredFromLine;

    public ScreenStateDI(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.DI)
    {
    }

    public override bool Check(float currentTime)
    {
        int steerPressed = base.userInput.CarSteerPressed;

        if (steerPressed == 0)
        {
            // When the state was entered from LF, releasing keeps the state until the angle passes
            // 15.
            if (!this.enteredFromLine || (Mathf.Abs(this.car.BodyRotationAngle) > 15f))
            {
                base.Switch2State(AbstractDriver.DriverState.DD, 0.5f, 0f, 0f);
                return true;
            }
        }
        else if ((steerPressed * this.steerDirection) < 0)
        {
            base.Switch2State(AbstractDriver.DriverState.DI, 0f, 0f, 0f);
            return true;
        }
        return false;
    }

    public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
    {
        this.car.StartDrift();
        // The pressed direction decides the target's side and the ramp sign.
        this.steerDirection = base.userInput.CarSteerPressed;

        int direction = this.steerDirection;
        this.startAngle = this.car.BodyRotationAngle;
        this.targetAngle = direction * 40f;
        // The limit overshoots the target by half the swing, up to 80. Examples: start 0 gives 60,
        // start -20 gives 70, and start 30 gives 45, which uses the target branch.
        this.angleLimit = Mathf.Min(80f, Mathf.Abs(this.targetAngle + (this.targetAngle - this.startAngle) * 0.5f));

        // A swing over 30 ramps fast to 0.8 over 0.1; smaller ones ramp to 0.5 over 0.5.
        if (Mathf.Abs(this.targetAngle - this.startAngle) > 30f)
        {
            base.SetStepChangedInformation(direction * 0.8f, 0.1f);
        }
        else
        {
            base.SetStepChangedInformation(direction * 0.5f, 0.5f);
        }

        this.enteredFromLine = stateFrom == AbstractDriver.DriverState.LF;
    }

    public override void Update(float moveStep)
    {
        if (this.angleLimit > 45f)
        {
            if (Mathf.Abs(this.car.BodyRotationAngle + moveStep) < this.angleLimit)
            {
                this.car.BodyRotationAngle += moveStep;
            }
            else
            {
                base.Switch2State(AbstractDriver.DriverState.DD, 0.3f, 0f, 0f);
            }
        }
        else if (Mathf.Abs(this.car.BodyRotationAngle + moveStep) < Mathf.Abs(this.targetAngle))
        {
            this.car.BodyRotationAngle += moveStep;
        }
        else
        {
            base.Switch2State(AbstractDriver.DriverState.DH, 0f, 0f, 0f);
        }
    }
}
