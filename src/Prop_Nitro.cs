/*
 * Nitro prop for a car: firing counts the use in the current lap's record according to the nitro
 * id, then turns nitro power and the nitro effect on; ending turns both off.
 */
using UnityEngine;

public class Prop_Nitro : RandomProp
{
    public Prop_Nitro(WMCar car, int count, float progressTime, float firstTime, float coolTime, int id)
        : base(car, count, progressTime, firstTime, coolTime, id)
    {
    }

    protected override void EndPropImp()
    {
        this.car.PowerOffNitro(this.id);
        this.car.StopNitro(this.id);
    }

    protected override void FirePropImp()
    {
        // Ids other than the bought and picked ones fire without being counted.
        if (id == RaceConst.N2O_ID_BUY)
        {
            this.car.register.laps[this.car.currentLap].n2oFireCount++;
        }
        else if (id == RaceConst.N2O_ID_PICK)
        {
            this.car.register.laps[this.car.currentLap].n2oPickCount++;
        }

        this.car.PowerNitro(this.id);
        this.car.FireNitro(this.id);
    }
}
