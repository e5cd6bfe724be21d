/// <summary>
/// Screen line-follow state. It enters DI only at 75 km/h or more with a steer pressed and the
/// brake on; DriverScreen.Update sets the brake just before Check.
/// </summary>
public class ScreenStateLF : AbstractDriverState
{
    public ScreenStateLF(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.LF)
    {
    }

    public override bool Check(float currentTime)
    {
        int steerPressed = base.userInput.CarSteerPressed;

        if (this.car.carSpeedKM >= 75f && steerPressed != 0 && this.car.carBrake)
        {
            base.Switch2State(AbstractDriver.DriverState.DI, 0f, 0f, 0f);
            return true;
        }
        return false;
    }
}
