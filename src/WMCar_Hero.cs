/*
 * Drives the player's car on top of WMCar. Each frame it plays a heavy landing sound after long
 * air time, lowers the music near the finish, and feeds drift distance into drift nitro.
 * Collisions turn this car around its rear wheel centre, turn the other car, play crash fire and
 * sounds, and report hero events to raceMgr. Roadside crashes are counted per lap and per drift.
 * Drift start and stop decide a "perfect" drift sound, and nitro events are routed by nitro id.
 * OnRaceStoped saves the driver and switches to auto mode, and Reset puts it back.
 */
using UnityEngine;

public class WMCar_Hero : WMCar
{
	/// <summary>
	/// Driver saved when the race stops, and restored by Reset.
	/// </summary>
	private AbstractDriver savedDriver;

	private GameObject crashEmitter;

	private GameObject crashEmitterLight;

	private ParticleEmitter[] crashParticleEmitters;

	private Transform shadowProjectorTransform;

	/// <summary>
	/// Previous frame's flyTime. Landing after more than 1 s in the air plays the heavy road-crash
	/// sound.
	/// </summary>
	private float savedFlyTime;

	private float throttleTime;

	/// <summary>
	/// Set by Setup to 200 units before RoadLength. Passing it lowers the background music once.
	/// </summary>
	private float nearFinishDistance;

	private bool isEnterSectionFinish;

	private float driftStartDistance;

	/// <summary>
	/// passDistance at the last drift-nitro update, so each frame passes only the distance added
	/// since then.
	/// </summary>
	private float driftDistanceSetp;

	private float downhillTime;

	/// <summary>
	/// Roadside crashes during the current drift. Any crash rules out the "perfect" sound.
	/// </summary>
	private int crashRoadSideCountOnDrift;

	private float lastCrashRoadSideTime;

	protected float crashRoadSideTime;

	private bool IsCrashFireOn
	{
		get
		{
			return crashParticleEmitters[0].emit;
		}
		set
		{
			crashEmitterLight.SetActive(value);
			if (value && !crashEmitter.activeSelf)
			{
				crashEmitter.SetActive(true);
			}
			for (int i = 0; i < crashParticleEmitters.Length; i++)
			{
				crashParticleEmitters[i].emit = value;
			}
		}
	}

	protected override void CalculateState()
	{
		base.CalculateState();
		if (savedFlyTime > 1f && isGrounded)
		{
			raceMgr.sound.PlayToolSound(SoundController.SoundType.AUDIO_CRASHROAD_Heavy);
		}
		savedFlyTime = flyTime;
		if (!isEnterSectionFinish && wayKnow.reachCounter >= 0 && wayKnow.lapDistance > nearFinishDistance)
		{
			isEnterSectionFinish = true;
			sound.SetBackgroundMusicVol(0.8f);
		}
		if (IsDrift && driftNitro != null)
		{
			// From 120.0 to 123.5, 3.5 is added to the drift-nitro progress.
			float driftLen = wayKnow.passDistance - driftDistanceSetp;
			driftDistanceSetp = wayKnow.passDistance;
			driftNitro.RefreshProgressTime(driftLen);
		}
	}

	protected void OnCollisionEnter(Collision collInfo)
	{
		// Unlike the ghost, the hero has no auto-driver early return.
		WMSectionPositionInfo posInfo = wayKnow.posInfo;
		for (int i = collInfo.contacts.Length - 1; i >= 0; i--)
		{
			int layer = collInfo.contacts[i].otherCollider.gameObject.layer;
			if (layer == RaceConst.LAYER_CAR)
			{
				if (carTransform.InverseTransformPoint(collInfo.contacts[i].point).x < 0f)
				{
					RotateBodyOnCrash(layer, 0.5f, collInfo.contacts[i].point);
					RotateOtherCarOnCrash(collInfo.contacts[i].otherCollider, -1f);
				}
				else
				{
					RotateBodyOnCrash(layer, -0.5f, collInfo.contacts[i].point);
					RotateOtherCarOnCrash(collInfo.contacts[i].otherCollider, 1f);
				}
				// Sent for every car contact, so several contacts in one collision send several
				// events.
				raceMgr.OnHeroEvent(StrategyManager.HeroEvent.CrashAI);
				continue;
			}
			if (layer != RaceConst.LAYER_ROADSIDE)
			{
				continue;
			}
			if (carSpeedKM > RaceConst.CRASH_ROADSIDE_SPEED_MIN)
			{
				addVelocity *= RaceConst.CRASH_ROADSIDE_SPEED_DECAY;
			}
			if (posInfo.left < posInfo.right)
			{
				RotateBodyOnCrash(layer, 5f, collInfo.contacts[i].point);
			}
			else
			{
				RotateBodyOnCrash(layer, -5f, collInfo.contacts[i].point);
			}
			raceMgr.OnHeroEvent(StrategyManager.HeroEvent.CrashRoadSide);
			if (raceMgr.Status == RaceStatus.Racing)
			{
				// Counted only while drifting, and it blocks the "perfect" sound at drift stop.
				if (driftState)
				{
					crashRoadSideCountOnDrift++;
				}
				PlatformUtil.Instance.Sys_Vibrate(100);
				float realtimeSinceStartup = Time.realtimeSinceStartup;
				if (realtimeSinceStartup - lastCrashRoadSideTime > 3f)
				{
					register.laps[currentLap].crashRoadSideCount++;
					lastCrashRoadSideTime = realtimeSinceStartup;
				}
			}
			break;
		}
	}

	private void OnCollisionExit(Collision collisionInfo)
	{
	}

	private void OnCollisionStay(Collision collInfo)
	{
		if (Time.time - crashRoadSideTime > 0.1f)
		{
			OnCollisionEnter(collInfo);
		}
	}

	protected override void OnDriftStart()
	{
		base.OnDriftStart();
		// Counts the drift in this lap's record and starts the crash count and distances from this
		// point.
		register.laps[currentLap].driftCount++;
		crashRoadSideCountOnDrift = 0;
		driftStartDistance = wayKnow.passDistance;
		driftDistanceSetp = wayKnow.passDistance;
		raceMgr.OnHeroEvent(StrategyManager.HeroEvent.DriftStart);
		UMengConstant.CheckFirstDrift();
	}

	protected override void OnDriftStop()
	{
		base.OnDriftStop();
		// A "perfect" drift happens while racing, with no roadside crash, over more than 150
		// units: a drift from 1000 to 1180 covers 180 and qualifies.
		if (raceMgr.Status == RaceStatus.Racing && crashRoadSideCountOnDrift == 0 && wayKnow.passDistance - driftStartDistance > 150f)
		{
			sound.PlayToolSound(SoundController.SoundType.AUDIO_PERFECT);
		}
		raceMgr.OnHeroEvent(StrategyManager.HeroEvent.DriftStop);
	}

	protected override void OnFireNitro(int nitroID, bool fire)
	{
		if (raceMgr == null)
		{
			return;
		}
		// The camera is told about every nitro change, whatever the id.
		raceMgr.carCamera.OnHeroNitroFired(fire);
		if (nitroID == RaceConst.N2O_ID_BUY)
		{
			if (fire)
			{
				PlatformUtil.Instance.UMeng_Use("N2O", 1, 200.0);
				raceMgr.OnHeroEvent(StrategyManager.HeroEvent.FireNitro);
				TireFireStart();
				sound.PlayNitroBuy();
			}
			else
			{
				raceMgr.OnHeroEvent(StrategyManager.HeroEvent.FireNitroEnd);
				// Ending a bought nitro fires the drift-nitro prop.
				if (driftNitro != null) driftNitro.FireProp();
			}
			return;
		}
		if (nitroID == RaceConst.N2O_ID_DRIFT)
		{
			if (fire)
			{
				// The drift-nitro event is sent only when the prop can fire. Otherwise the prop is
				// ended.
				if (driftNitro != null && driftNitro.CouldFire())
				{
					raceMgr.OnHeroEvent(StrategyManager.HeroEvent.DriftNitro);
				}
				else if (driftNitro != null)
				{
					driftNitro.EndProp();
				}
			}
			else
			{
				raceMgr.OnHeroEvent(StrategyManager.HeroEvent.DriftNitroEnd);
				TireFireStop();
				sound.StopNitroBuy();
			}
		}
		else if (fire)
		{
			sound.PlayNitroTemp();
		}
		else
		{
			sound.StopNitroTemp();
		}
	}

	protected override void OnFollowChanged(FollowMode mode)
	{
		base.OnFollowChanged(mode);
		if (mode == FollowMode.BEHIND)
		{
			// Following behind raises top speed by 5% and divides accel100 by 1.5. A top speed of
			// 200 becomes 210, and an accel100 of 6 becomes 4.
			SetTopSpeed(register.vehicle.engineData.topSpeed * 1.05f, register.vehicle.engineData.accel100 / 1.5f);
		}
		else
		{
			SetTopSpeed(register.vehicle.engineData.topSpeed, register.vehicle.engineData.accel100);
		}
	}

	public override void OnKickout()
	{
		base.OnKickout();
		raceMgr.Finished(RaceConst.RACE_FINISHED_OUT);
	}

	protected override void OnNewLap(bool finished)
	{
		if (finished)
		{
			raceMgr.Finished();
			return;
		}
		raceMgr.NewLap(currentLap);
		raceMgr.OnPassLap(this);
	}

	public override void OnRaceStoped()
	{
		base.OnRaceStoped();
		sound.StopToolSound();
		sound.SetBackgroundMusicVol(sound.backgroundVolume);
		sound.SetEngineAudioVol(0f);
		// The driver is kept before auto mode takes over, so Reset can restore it.
		savedDriver = carDriver;
		SetDriver(RaceConst.DriverMode.AutoMode);
	}

	public override void OnSectionChanged(bool next)
	{
		if (wayKnow.reachCounter >= 0 && wayKnow.lapDistance > 600f)
		{
			raceMgr.LapFontShow(wayKnow.currentLap + 1);
		}
	}

	private void PlayCrashFire(Vector3 pos)
	{
		if (!QualityManager.IsFastest() && carSpeedKM > RaceConst.CRASH_PLAYFIRE_SPEED_MIN)
		{
			pos.y = rightPosition.y;
			crashEmitter.transform.localPosition = pos;
			IsCrashFireOn = true;
			CancelInvoke("StopCrashFire");
			Invoke("StopCrashFire", 0.1f);
		}
	}

	public override void Reset()
	{
		// The player's driver is restored before base.Reset runs.
		if (savedDriver != null)
		{
			carDriver = savedDriver;
		}
		base.Reset();
		if (crashEmitter)
		{
			crashEmitter.SetActive(false);
			IsCrashFireOn = false;
			CancelInvoke("StopCrashFire");
		}
		savedFlyTime = 0f;
		isEnterSectionFinish = false;
	}

	private void RotateBodyOnCrash(int layer, float angle, Vector3 point)
	{
		crashRoadSideTime = Time.time;
		// Turns the whole car about its up axis through the world position of the rear wheel
		// centre. Positive angles turn it to the right, so a left-side contact at +0.5 turns it
		// away from the other car.
		Vector3 localPos = carTransform.TransformPoint(rearWheelCenter);
		carTransform.RotateAround(localPos, carTransform.up, angle);
		Vector3 pos = bodyTransform.InverseTransformPoint(point);
		PlayCrashFire(pos);
		if (layer == RaceConst.LAYER_CAR)
		{
			sound.PlayCrash(SoundController.SoundType.AUDIO_CRASHCAR, 1f);
		}
		else
		{
			sound.PlayCrash((Mathf.Abs(pos.x) < 0.75f) ? SoundController.SoundType.AUDIO_CRASHSPRING1 : SoundController.SoundType.AUDIO_CRASHSPRING2, 1f);
		}
	}

	private void RotateOtherCarOnCrash(Collider otherCollider, float angle)
	{
		// Turns the collider's grandparent about its own Y axis, so the other car's collider must
		// sit two levels below its root.
		otherCollider.transform.parent.parent.Rotate(0f, angle, 0f);
	}

	public override void Setup(int id, VehicleInfo info, RaceManager raceMgr, bool autoDrive)
	{
		base.Setup(id, info, raceMgr, autoDrive);
		SetupCrashFire();
		// A ViewPoint child at carBody.parent's origin, with zero rotation.
		viewPoint = new GameObject("ViewPoint").transform;
		viewPoint.parent = carBody.parent;
		viewPoint.localEulerAngles = Vector3.zero;
		viewPoint.localPosition = Vector3.zero;
		SetupShadow();
		// With RoadLength 3000, the music is lowered once lap distance passes 2800.
		nearFinishDistance = raceMgr.raceway.RoadLength - 200f;
		isEnterSectionFinish = false;
		// Loads the nitro stock from the saved N2O count.
		stockNitro.Refresh(GameSettings.CountN2O);
	}

	protected void SetupCrashFire()
	{
		GameObject emitter = Object.Instantiate(raceMgr.crashEmitter) as GameObject;
		emitter.transform.parent = bodyTransform;
		emitter.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		crashEmitter = emitter;
		crashEmitterLight = crashEmitter.GetComponentInChildren<Light>().gameObject;
		crashEmitter.SetActive(true);
		crashParticleEmitters = crashEmitter.GetComponentsInChildren<ParticleEmitter>();
		IsCrashFireOn = false;
	}

	private void SetupShadow()
	{
		// Hides the default shadow and builds one for the current car id.
		shadowTransform.gameObject.SetActive(false);
		CarFacotry.SetupShadow(carBody.parent, CarInfoManager.CurrentCarId());
	}

	protected void StopCrashFire()
	{
		// Called by name through Invoke from PlayCrashFire.
		IsCrashFireOn = false;
	}
}
