/// <summary>
/// Player driver whose drift states move the body angle by a stepped increment. Update passes user
/// steer and brake to the car, then calls the state's Check with the clock. FixedUpdate runs only
/// while the car has drifted for more than 0.1. It advances the clock, interpolates currentStep
/// from stepFrom by stepChange until stepDuration, and then holds it there. The state's Update
/// receives currentStep as its increment for that tick. States set ramps through
/// SetStepChangedInformation, which starts from the current step. Reset and leaving DS zero the
/// step. The driver starts in DD if the car already drifts, else in LF.
/// </summary>
public class DriverScreen : AbstractDriver
{
    public const float SMOOTH_STEP_TIME = 0.1f;
    public const float DRIFT_STOP_ANGLE = 10f;
    public const float DRIFT_STOP_TIME = 0.4f;
    public const float DRIFT_ANGLE_DEC_RATIO = 0.3f;
    public const float DRIFT_ANGLE_INC_RATIO = 0.8f;
    public const float DRIFT_ANGLE_HOLD_RATIO = 0.5f;

    private float currentStep;
    private float stepFrom;
    private float stepChange;
    private float stepDuration;

    public DriverScreen(WMVehicle car, WMRaceWayAwareness wayKnow, PE_IUserInput userInput) : base(car, wayKnow, userInput)
    {
        new ScreenStateLF(this);
        new ScreenStateDI(this);
        new ScreenStateDD(this);
        new ScreenStateDH(this);
        new ScreenStateDS(this);

        if (car.driftState)
        {
            base.Switch2State(AbstractDriver.DriverState.DD, 0.5f, 0f, 0f);
        }
        else
        {
            base.Switch2State(AbstractDriver.DriverState.LF, 0f, 0f, 0f);
        }
    }

    public override void FixedUpdate()
    {
        if (this.car.driftState && (this.car.driftTime > SMOOTH_STEP_TIME))
        {
            this.currentTime += UnityEngine.Time.deltaTime;
            if (this.currentStateHolder != null)
            {
                if (this.currentTime <= this.stepDuration)
                {
                    this.currentStep = (float) PennerDoubleAnimation.Linear(this.currentTime, this.stepFrom, this.stepChange, this.stepDuration);
                }
                this.currentStateHolder.Update(this.currentStep);
            }
        }
    }

    public override void Reset()
    {
        base.Reset();
        this.ResetStepChangedInformation();
    }

    public void ResetStepChangedInformation()
    {
        this.currentStep = 0f;
    }

    public void SetStepChangedInformation(float stepTo, float duration)
    {
        this.stepFrom = this.currentStep;
        this.stepChange = stepTo - this.currentStep;
        this.stepDuration = duration;
    }

    public override void Update()
    {
        this.car.Steer(base.userInput.CarSteer);
        this.car.carBrake = base.userInput.BrakeKey;

        if (this.currentStateHolder != null)
        {
            this.currentStateHolder.Check(this.currentTime);
        }
    }
}
