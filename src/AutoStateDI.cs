/*
 * Automatic drift-entry state. On entry it starts the car's drift and picks a random target body
 * angle and duration. Each update then turns the body linearly from 0 by that angle, and once the
 * state's clock reaches the duration, Check hands over to DD.
 */
using System;
using UnityEngine;


public class AutoStateDI : AbstractDriverState
{
    private float startAngle;
    private float angleChange;
    private float duration;

    public AutoStateDI(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.DI)
    {
    }

    public override bool Check(float currentTime)
    {
        if (currentTime >= this.duration)
        {
            base.Switch2State(AbstractDriver.DriverState.DD, 0f, 0f, 0f);
            return true;
        }
        return false;
    }

    public override void OnEnter(AbstractDriver.DriverState stateFrom, float nextSectionDirection, float arg2, float arg3)
    {
        this.car.StartDrift();
        // The ratio uses the space on the side the next section turns toward. Example: right 3,
        // RoadWidth 10 and random 0.5 give angleScale 0.65, so angleChange is 26 for a positive
        // direction; duration is 0.35 to 1.05.
        float sideRatio = nextSectionDirection <= 0f ? base.posInfo.left / this.wayKnow.raceWay.RoadWidth : base.posInfo.right / this.wayKnow.raceWay.RoadWidth;
        float angleScale = (UnityEngine.Random.value * sideRatio) + 0.5f;
        float timeScale = UnityEngine.Random.value + 0.5f;
        this.startAngle = 0f;
        this.angleChange = (Mathf.Sign(nextSectionDirection) * 40f) * angleScale;
        this.duration = 0.7f * timeScale;
    }

    public override void Update(float currentTime)
    {
        this.car.BodyRotationAngle = (float) PennerDoubleAnimation.Linear(currentTime, this.startAngle, this.angleChange, this.duration);
    }
}
