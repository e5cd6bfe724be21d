/*
 * Tracks one consumable race item for a car with a stock count, a running effect timer and a
 * cooldown timer, all in seconds. FireProp spends one unit and starts the effect only when
 * CouldFire holds. UpdateStatus must be called each frame to count both timers down; it calls
 * EndProp once the effect timer drops below zero, which restarts the full cooldown. Subclasses
 * supply the actual effect through FirePropImp and EndPropImp.
 */
using System;
using UnityEngine;

public class RandomProp
{
	public int id;

	public int count;

	public float progressTime;

	public float firstTime;

	public float coolTime;

	public float currentProgress;

	public WMCar car;

	public float currentCoolTime;

	public RandomProp(WMCar car, int count, float progressTime, float firstTime, float coolTime, int id)
	{
		this.car = car;
		this.currentProgress = 0f;
		// The first cooldown is firstTime rather than coolTime, so the item waits that long before
		// it can be fired; Reset restores the same delay.
		this.currentCoolTime = this.firstTime = firstTime;
		this.count = count;
		this.progressTime = progressTime;
		this.coolTime = coolTime;
		this.id = id;
	}

	public void Add(int addCount)
	{
		int roll = UnityEngine.Random.Range(RaceConst.N2O_ADD_COOLTIME_MIN, RaceConst.N2O_ADD_COOLTIME_MAX);
		this.count += addCount;
		// Only while no effect runs is a shorter remaining cooldown raised to the random roll,
		// e.g. 1 left with roll 3 becomes 3; a longer one is kept.
		if (this.currentProgress <= 0f && this.currentCoolTime < roll)
		{
			this.currentCoolTime = roll;
		}
	}

	public bool CouldFire()
	{
		return this.count > 0 && this.currentCoolTime <= 0f && this.currentProgress <= 0f;
	}

	public void EndProp()
	{
		this.currentProgress = 0f;
		this.currentCoolTime = this.coolTime;
		this.EndPropImp();
	}

	protected virtual void EndPropImp()
	{
		Debug.Log("StopPropImp");
	}

	public void FireProp()
	{
		if (this.CouldFire())
		{
			this.count--;
			this.currentProgress = this.progressTime;
			this.FirePropImp();
		}
	}

	protected virtual void FirePropImp()
	{
		Debug.Log("FirePropImp");
	}

	public float GetCoolTimeProgress()
	{
		// Divides by a fixed 5, not coolTime, so the ratio stays within 0..1 only for cooldowns of
		// at most 5 seconds.
		return this.currentCoolTime / 5f;
	}

	public float GetProgress()
	{
		return this.currentProgress / this.progressTime;
	}

	public virtual void Interrupted()
	{
		this.currentProgress = 0f;
	}

	public bool NeedBuy()
	{
		return this.count == 0 && this.currentCoolTime <= 0f && this.currentProgress <= 0f;
	}

	public void Refresh(int newCount)
	{
		if (newCount <= 0)
		{
			this.count = 0;
		}
		else
		{
			this.count = newCount;
		}
	}

	public virtual void Reset()
	{
		// EndProp is called so EndPropImp still runs; it sets coolTime, which the next line
		// replaces with firstTime.
		if (this.currentProgress > 0f)
		{
			this.currentProgress = 0f;
			this.EndProp();
		}
		this.currentCoolTime = this.firstTime;
	}

	public virtual void UpdateStatus(float deltaTime)
	{
		if (this.currentProgress > 0f)
		{
			this.currentProgress -= deltaTime;
			if (this.currentProgress < 0f)
			{
				this.EndProp();
			}
		}
		// A cooldown that went negative is set to zero on the following call.
		if (this.currentCoolTime > 0f)
		{
			this.currentCoolTime -= deltaTime;
		}
		else
		{
			this.currentCoolTime = 0f;
		}
	}
}
