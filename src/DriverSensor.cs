/// <summary>
/// Player driver that feeds its states a debounced steer value instead of a time. Update applies
/// user steer and brake. While car steer stays within 0.1 of the last recorded value for more than
/// 0.1 s, that value becomes stableSteer. A larger change restarts the timer and records a new
/// reference. Example: steer held near 0.5 makes stableSteer 0.5 after 0.1 s. Check receives
/// stableSteer. FixedUpdate advances the clock and updates the state only while the car has drifted
/// over 0.1. The driver starts in DI if already drifting, else LF.
/// </summary>
public class DriverSensor : AbstractDriver
{
    public const float STEER_SENSITIVE_TIME = 0.1f;
    public const float STEER_SENSITIVE_STEP = 0.1f;
    public const float STEER_SENSITIVE_DRIFT_RATIO = 1.5f;
    public const float DRIFT_STOP_STEER = 0.3f;
    public const float DRIFT_REVERSE_STEER = 0.9f;
    public const float DRIFT_STOP_ANGLE = 12f;
    public const float DRIFT_STOP_TIME = 0.3f;
    private float lastSteer;
    private float stableSteer;
    private float steadyTime;

    public DriverSensor(WMVehicle car, WMRaceWayAwareness wayKnow, PE_IUserInput userInput) : base(car, wayKnow, userInput)
    {
        new SensorStateLF(this);
        new SensorStateDI(this);
        new SensorStateDD(this);
        new SensorStateDH(this);
        new SensorStateDS(this);

        if (car.driftState)
        {
            base.Switch2State(AbstractDriver.DriverState.DI, 0f, 0f, 0f);
        }
        else
        {
            base.Switch2State(AbstractDriver.DriverState.LF, 0f, 0f, 0f);
        }
    }

    public override void FixedUpdate()
    {
        if (this.car.driftState && (this.car.driftTime > STEER_SENSITIVE_TIME))
        {
            this.currentTime += UnityEngine.Time.deltaTime;
            if (this.currentStateHolder != null)
            {
                this.currentStateHolder.Update(this.currentTime);
            }
        }
    }

    public override void Update()
    {
        this.car.Steer(base.userInput.CarSteer);
        this.car.carBrake = base.userInput.BrakeKey;

        if (UnityEngine.Mathf.Abs(this.lastSteer - this.car.carSteer) < STEER_SENSITIVE_STEP)
        {
            this.steadyTime += UnityEngine.Time.deltaTime;
            if (this.steadyTime > STEER_SENSITIVE_TIME)
            {
                this.stableSteer = this.lastSteer;
            }
        }
        else
        {
            this.steadyTime = 0f;
            this.lastSteer = this.car.carSteer;
        }

        if (this.currentStateHolder != null)
        {
            this.currentStateHolder.Check(this.stableSteer);
        }
    }
}
