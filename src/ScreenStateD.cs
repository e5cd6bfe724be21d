/// <summary>
/// Base for screen drift states. It forwards step ramps to DriverScreen, so the driver must be one.
/// Targets scale by fixedDeltaTime × 100; 0.8 at 0.02 becomes 1.6 per tick.
/// </summary>
public class ScreenStateD : AbstractDriverState
{
    public ScreenStateD(AbstractDriver driver, AbstractDriver.DriverState state) : base(driver, state)
    {
    }

    protected void ResetStepChangedInformation()
    {
        ((DriverScreen) base.driver).ResetStepChangedInformation();
    }

    protected void SetStepChangedInformation(float stepTo, float duration)
    {
        ((DriverScreen) base.driver).SetStepChangedInformation(stepTo * UnityEngine.Time.fixedDeltaTime * 100f, duration);
    }
}
