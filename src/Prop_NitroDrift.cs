/*
 * Nitro charged by drifting. RefreshProgressTime banks drift length as seconds of nitro, up to a
 * cap. FireProp starts burning the banked amount, and UpdateStatus counts it down each frame and
 * ends the prop, clearing the bank, when it runs out. GetProgress reports the bank while idle and
 * the remaining burn while active, both as a fraction of progressTime.
 */
using UnityEngine;

public class Prop_NitroDrift : RandomProp
{
    public float totalprogressTime;

    /// <summary>
    /// Drift length that charges a full bank of N2O_DRIFT_FULLTIME seconds.
    /// </summary>
    private const float TOTAL_PROGRESS_TIEM_NEED = 250f;

    public Prop_NitroDrift(WMCar car, int count, float progressTime, float firstTime, float coolTime, int id)
        : base(car, count, progressTime, firstTime, coolTime, id)
    {
        this.totalprogressTime = 0f;
    }

    public bool CouldFire()
    {
        return this.totalprogressTime > 0;
    }

    public void EndProp()
    {
        this.currentProgress = 0f;
        this.totalprogressTime = 0f;
        this.EndPropImp();
    }

    protected override void EndPropImp()
    {
        this.car.PowerOffNitro(this.id);
        this.car.StopNitro(this.id);
    }

    /// <summary>
    /// The whole bank is burned at once; totalprogressTime keeps its value until EndProp clears it.
    /// </summary>
    public void FireProp()
    {
        this.currentProgress = this.totalprogressTime;
        this.FirePropImp();
    }

    protected override void FirePropImp()
    {
        this.car.PowerNitro(this.id);
        this.car.FireNitro(this.id);
    }

    public float GetProgress()
    {
        if (this.currentProgress <= 0)
        {
            return this.totalprogressTime / this.progressTime;
        }
        return this.currentProgress / this.progressTime;
    }

    public bool IsBeUsed()
    {
        return this.totalprogressTime > 0 && this.currentProgress > 0;
    }

    public bool IsFull()
    {
        return GetProgress() >= 1.0f;
    }

    public bool NeedBuy()
    {
        return false;
    }

    public void RefreshProgressTime(float driftLen)
    {
        // For example, a drift length of 125 adds 125 * 3 / 250 = 1.5 seconds; the sum is then
        // clamped to N2O_DRIFT_FULLTIME.
        this.totalprogressTime += driftLen * RaceConst.N2O_DRIFT_FULLTIME / TOTAL_PROGRESS_TIEM_NEED;
        this.totalprogressTime = this.totalprogressTime <= RaceConst.N2O_DRIFT_FULLTIME ? this.totalprogressTime : RaceConst.N2O_DRIFT_FULLTIME;
    }

    public override void Reset()
    {
        base.Reset();
        this.totalprogressTime = 0;
    }

    /// <summary>
    /// Does not call the base update, so the burn only counts down here and ends through EndProp.
    /// </summary>
    public override void UpdateStatus(float deltaTime)
    {
        if (this.currentProgress > 0)
        {
            this.currentProgress -= deltaTime;
            if (this.currentProgress < 0)
            {
                this.EndProp();
            }
        }
    }
}
