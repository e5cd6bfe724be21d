/// <summary>
/// Automatic drift-stop state. Each update cuts the body rotation angle to 70% of its last value,
/// and once Check is given a time above 0.1 it switches to LF, which stops the drift on leave.
/// </summary>
public class AutoStateDS : AbstractDriverState
{
    private const float StopTime = 0.1f;

    public AutoStateDS(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.DS)
    {
    }

    public override bool Check(float currentTime)
    {
        if (currentTime > StopTime)
        {
            base.Switch2State(AbstractDriver.DriverState.LF, 0f, 0f, 0f);
            return true;
        }
        return false;
    }

    public override void OnLeave(AbstractDriver.DriverState stateTo)
    {
        this.car.StopDrift();
    }

    public override void Update(float currentTime)
    {
        this.car.BodyRotationAngle *= 0.7f;
    }
}
