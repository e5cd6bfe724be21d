/// <summary>
/// Screen drift-hold state. OnEnter ramps the step to zero over 0.1, so the increments fade and the
/// angle settles. Check sends a released steer to DD with decay 0.5 and a press against the
/// rotation to DI. Check always returns false, even after switching.
/// </summary>
public class ScreenStateDH : ScreenStateD
{
    public ScreenStateDH(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.DH)
    {
    }

    public override bool Check(float currentTime)
    {
        int steerPressed = base.userInput.CarSteerPressed;

        if (steerPressed != 0)
        {
            if ((steerPressed * this.car.BodyRotationAngle) < 0f)
            {
                base.Switch2State(AbstractDriver.DriverState.DI, 0f, 0f, 0f);
            }
        }
        else
        {
            base.Switch2State(AbstractDriver.DriverState.DD, 0.5f, 0f, 0f);
        }
        return false;
    }

    public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
    {
        base.SetStepChangedInformation(0f, 0.1f);
    }

    public override void Update(float moveStep)
    {
        this.car.BodyRotationAngle += moveStep;
    }
}
