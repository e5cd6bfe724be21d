/*
 * Automatic line-following state that keeps the steering straight. Check first looks at the
 * distance left in the current section and goes to DI with the next section's drift angle once a
 * planned drift's random trigger distance is reached. Above 100 km/h it switches to LT, either to
 * escape a follower or to move away from a road edge that is too close. LT gets a lateral offset,
 * a turn duration and a ramp fraction of 0.5. Drift planning is redone on entry and at each
 * section change.
 */
using System;
using UnityEngine;


public class AutoStateLF : AbstractDriverState
{
    private float edgeThreshold;
    private float turnOffset;
    private float roadSideWidth;
    private float roadWidth;
    private int nextDriftAngle;
    private float remainingDistance;
    private float driftTriggerDistance;
    private bool driftPlanned;
    private bool followEscape;

    public AutoStateLF(AbstractDriver driver) : base(driver, AbstractDriver.DriverState.LF)
    {
        this.roadWidth = this.wayKnow.roadWidthExceptSide;
        this.roadSideWidth = this.wayKnow.raceWay.roadSideWidth;
    }

    public override bool Check(float currentTime)
    {
        // Stored in a field because every LT switch below also passes it to CalculateTurnDuration.
        this.remainingDistance = this.wayKnow.current.length - base.posInfo.distance;
        if (this.driftPlanned && (this.remainingDistance < this.driftTriggerDistance))
        {
            base.Switch2State(AbstractDriver.DriverState.DI, this.nextDriftAngle, 0f, 0f);
            return true;
        }

        // At or below 100 km/h only the drift trigger can fire; no lateral turns happen.
        if (this.car.carSpeedKM <= 100f)
        {
            return false;
        }
        
        float rightSpace = base.posInfo.right - this.roadSideWidth;
        float leftSpace = base.posInfo.left - this.roadSideWidth;
        if (this.followEscape)
        {
            // An escape turn goes toward the side with more space, -6 or +6, before edges are
            // checked.
            base.Switch2State(AbstractDriver.DriverState.LT, (rightSpace <= leftSpace) ? -6f : 6f, this.CalculateTurnDuration(this.remainingDistance), 0.5f);
            return true;
        }
        if (leftSpace < this.edgeThreshold)
        {
            base.Switch2State(AbstractDriver.DriverState.LT, this.turnOffset, this.CalculateTurnDuration(this.remainingDistance), 0.5f);
            return true;
        }
        if (rightSpace < this.edgeThreshold)
        {
            base.Switch2State(AbstractDriver.DriverState.LT, -this.turnOffset, this.CalculateTurnDuration(this.remainingDistance), 0.5f);
            return true;
        }
        return false;
    }

    public void EnableFollowEscape(bool enable)
    {
        this.followEscape = enable;
    }

    private void PrepareNextSection()
    {
        this.nextDriftAngle = this.wayKnow.NextSectionDriftAngle;
        // A drift is planned only for a nonzero angle on a next section longer than 30.
        this.driftPlanned = (this.nextDriftAngle != 0) && (this.wayKnow.current.Next.length > 30f);
        this.driftTriggerDistance = UnityEngine.Random.Range(10f, 20f);
    }

    private float CalculateTurnDuration(float distance)
    {
        // The turn ends before the drift trigger point. Example: distance 50, trigger 15 and
        // carSpeedM 20 give 1.75, scaled to 1.05 to 1.575.
        return (distance - this.driftTriggerDistance) / this.car.carSpeedM * UnityEngine.Random.Range(0.6f, 0.9f);
    }

    public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
    {
        this.PrepareNextSection();
        // Threshold is 12.5% to 22.5% of roadWidth and offset is 10% to 40%. Example: roadWidth 8
        // gives a threshold of 1 to 1.8.
        this.edgeThreshold = this.roadWidth * (0.125f + (UnityEngine.Random.value * 0.1f));
        this.turnOffset = (0.1f + (UnityEngine.Random.value * 0.3f)) * this.roadWidth;
    }

    public override void OnSectionChanged(bool next)
    {
        this.PrepareNextSection();
    }

    public override void Update(float currentTime)
    {
        this.car.Steer(0f);
    }
}
