/*
 * AI variant of the nitro prop: the base prop runs with progressTime + 2 and a cooldown shortened
 * by 2. Nitro power is cut once currentProgress drops below progressTime - 2, while the effect
 * keeps running until the prop ends; e.g. progressTime 5 gives a base time of 7 and a cut-off at
 * 3.
 */
using UnityEngine;

public class Prop_NitroAI : Prop_Nitro
{
    private float powerOfftime;

    /// <summary>
    /// Set on fire and cleared on end or at the cut-off, so PowerOffNitro from UpdateStatus happens
    /// once per firing.
    /// </summary>
    private bool powerNitroActived = false;

    public Prop_NitroAI(WMCar car, int count, float progressTime, float firstTime, float coolTime, int id)
        : base(car, count, progressTime + 2, firstTime, coolTime - 2, id)
    {
        this.powerOfftime = progressTime - 2;
    }

    protected override void EndPropImp()
    {
        base.EndPropImp();
        powerNitroActived = false;
    }

    protected override void FirePropImp()
    {
        base.FirePropImp();
        powerNitroActived = true;
    }

    public override void UpdateStatus(float deltaTime)
    {
        base.UpdateStatus(deltaTime);
        if (this.currentProgress < this.powerOfftime && this.powerNitroActived)
        {
            this.car.PowerOffNitro(this.id);
            this.powerNitroActived = false;
        }
    }
}
