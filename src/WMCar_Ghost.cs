using UnityEngine;

/// <summary>
/// Car driven from recorded playback frames fed through SetCarPBdata, not from player input; an
/// auto-driver ghost skips lap timing and collision handling.
/// </summary>
public class WMCar_Ghost : WMCar
{
	private float carSpeed;

	private float lastCrashRoadSideTime;

	private GameObject crashEmitter;

	private GameObject crashEmitterLight;

	private ParticleEmitter[] crashParticleEmitters;

	private bool carBrakeState;

	public float playbackTime;

	protected float crashRoadSideTime;

	private bool IsCrashFireOn
	{
		get
		{
			// Reads only the first emitter, so SetupCrashFire must find at least one
			// ParticleEmitter under the crash prefab.
			return crashParticleEmitters[0].emit;
		}
		set
		{
			crashEmitterLight.SetActive(value);
			// The emitter object starts inactive after Reset, so turning the fire on has to
			// reactivate it first.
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

	protected override void ApplyAction1()
	{
	}

	protected override void CalculateState()
	{
		base.CalculateState();
		carSpeedKM = carSpeed;
		// Converts km/h to m/s: 0.2777778 is 1000/3600, so 90 km/h gives 25 m/s.
		carSpeedM = carSpeedKM * 0.2777778f;
		// A replayed car is placed directly each frame and never counts as airborne.
		flyTime = 0f;
		playbackTime += Time.deltaTime;
		totalTime = RaceGhostManager.TotalTime;
		if (IsAutoDriver)
		{
			return;
		}
		// Finished laps take their times from the recording; the current lap gets the remainder,
		// e.g. total 95 s with laps 40 and 41 leaves 14 s.
		float num = 0f;
		for (int i = 0; i < currentLap; i++)
		{
			timeRecords[i] = RaceGhostManager.GetCircleTime(i);
			num += timeRecords[i];
		}
		timeRecords[currentLap] = totalTime - num;
	}

	protected override void CreateVisualObjects()
	{
		SetupSkidmarks();
		SetupNitro();
		SetupRacerCard(false);
		SetupEatNitro();
	}

	private void HideGhostCar()
	{
		// Drops the car 100 units below the track instead of deactivating it, so its scripts and
		// collider stay alive.
		carTransform.position += new Vector3(0f, -100f, 0f);
	}

	protected void OnCollisionEnter(Collision collInfo)
	{
		if (IsAutoDriver)
		{
			return;
		}
		WMSectionPositionInfo posInfo = wayKnow.posInfo;
		// Walks contacts from last to first and stops at the first roadside hit, so one collision
		// counts the roadside at most once.
		for (int num = collInfo.contacts.Length - 1; num >= 0; num--)
		{
			int layer = collInfo.contacts[num].otherCollider.gameObject.layer;
			// Layer 14 is handled as another car, layer 21 as the roadside; other layers are
			// ignored.
			if (layer == 14)
			{
				if (carTransform.InverseTransformPoint(collInfo.contacts[num].point).x < 0f)
				{
					RotateBodyOnCrash(layer, 0.5f, collInfo.contacts[num].point);
					RotateOtherCarOnCrash(collInfo.contacts[num].otherCollider, -1f);
				}
				else
				{
					RotateBodyOnCrash(layer, -0.5f, collInfo.contacts[num].point);
					RotateOtherCarOnCrash(collInfo.contacts[num].otherCollider, 1f);
				}
				continue;
			}
			if (layer != 21)
			{
				continue;
			}
			// Above 100 km/h a roadside hit keeps only 80% of the added velocity.
			if (carSpeedKM > 100f)
			{
				addVelocity *= 0.8f;
			}
			if (posInfo.left < posInfo.right)
			{
				RotateBodyOnCrash(layer, 5f, collInfo.contacts[num].point);
			}
			else
			{
				RotateBodyOnCrash(layer, -5f, collInfo.contacts[num].point);
			}
			if (raceMgr.Status == RaceStatus.Racing || raceMgr.Status == RaceStatus.StopAfterGamePB)
			{
				PlatformUtil.Instance.Sys_Vibrate(100);
				float realtimeSinceStartup = Time.realtimeSinceStartup;
				// Counts at most one roadside crash per 3 real-time seconds, so scraping along a
				// wall is not counted every frame.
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
		// Re-runs the enter logic while touching, but no more than once per 0.1 s after the last
		// crash handling.
		if (Time.time - crashRoadSideTime > 0.1f)
		{
			OnCollisionEnter(collInfo);
		}
	}

	public override void OnKickout()
	{
		base.OnKickout();
		raceMgr.Finished(2);
	}

	protected override void OnNewLap(bool finished)
	{
		if (IsAutoDriver)
		{
			base.OnNewLap(finished);
		}
		else if (finished)
		{
			raceMgr.Finished();
		}
		else
		{
			raceMgr.NewLap(currentLap);
			raceMgr.OnPassLap(this);
		}
	}

	public override void OnSectionChanged(bool next)
	{
		if (!IsAutoDriver && wayKnow.reachCounter >= 0 && wayKnow.lapDistance > 600f)
		{
			raceMgr.LapFontShow(wayKnow.currentLap + 1);
		}
	}

	protected override void OnWheelGrounded(Wheel w, int wheelCount, ref WheelHit wh)
	{
		if (!skidmarks || !IsDrift)
		{
			w.lastSkidmark = -1;
			if ((bool)sound)
			{
				sound.PlaySkid(false, 0f);
			}
			return;
		}
		// Skidmarks are laid at most about every 0.02 s per wheel; time in between is accumulated
		// and spent on the next mark.
		if (skidmarkTime[wheelCount] < 0.02 && w.lastSkidmark != -1)
		{
			skidmarkTime[wheelCount] += Time.deltaTime;
			return;
		}
		float num = ((!(skidmarkTime[wheelCount] == 0f)) ? skidmarkTime[wheelCount] : Time.deltaTime);
		num *= 0.5f;
		skidmarkTime[wheelCount] = 0f;
		// Folds the body yaw to 0–180 degrees so a left or right drift gives the same strength.
		float num2 = bodyTransform.localEulerAngles.y;
		if (num2 > 180f)
		{
			num2 = 360f - num2;
		}
		Vector3 vector = base.transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
		if (!autoDrive && w.lastSkidmark != -1)
		{
			float num3 = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
			float num4 = w.lastEmitTime * num3;
			float num5 = Time.time * num3;
			// Emits one puff per emission step crossed since the last emit, spread along the path,
			// so smoke density does not depend on frame rate; e.g. rate 20 from t=1.00 to 1.12
			// gives ceil(22.4)-ceil(20)=3, and the loop runs 4 times.
			int num6 = Mathf.CeilToInt(num5) - Mathf.CeilToInt(num4);
			int num7 = Mathf.CeilToInt(num4);
			for (int i = 0; i <= num6; i++)
			{
				float t = Mathf.InverseLerp(num4, num5, num7 + i);
				skidSmoke.Emit(Vector3.Lerp(w.lastEmitPosition, w.steerColumn.position, t) + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), vector + w.wheelVelo * 0.05f, Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(num2 * 0.1f, 0.8f, 1f), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), Color.white);
			}
		}
		else
		{
			skidSmoke.Emit(w.steerColumn.position + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), vector + w.wheelVelo * 0.05f, Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(num2 * 0.1f, 0.8f, 1f), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), Color.white);
		}
		w.lastEmitPosition = wh.point;
		w.lastEmitTime = Time.time;
		w.lastSkidmark = skidmarks.AddSkidMark(wh.point, wh.normal, num2 * 0.1f, w.lastSkidmark);
		if ((bool)sound)
		{
			sound.PlaySkid(true, Mathf.Clamp01(num2 * 0.1f));
		}
	}

	private void PlayCrashFire(Vector3 pos)
	{
		// Sparks are skipped on the fastest quality setting and below 60 km/h.
		if (!QualityManager.IsFastest() && carSpeedKM > 60f)
		{
			pos.y = rightPosition.y;
			crashEmitter.transform.localPosition = pos;
			IsCrashFireOn = true;
			CancelInvoke("StopCrashFire");
			// Restarting the timer keeps the fire on for 0.1 s after the latest crash rather than
			// the first.
			Invoke("StopCrashFire", 0.1f);
		}
	}

	public override void Reset()
	{
		_Reset();
		isRaceFinished = false;
		currentLap = 0;
		standing = 0;
		totalTime = 0f;
		// Assumes timeRecords holds at least three laps.
		for (int i = 0; i < 3; i++)
		{
			timeRecords[i] = 0f;
		}
		if ((bool)mapIndicator)
		{
			mapIndicator.gameObject.SetActive(true);
		}
		if (register != null)
		{
			register.Reset();
		}
		carBrakeState = false;
		playbackTime = 0f;
		if ((bool)crashEmitter)
		{
			crashEmitter.SetActive(false);
			IsCrashFireOn = false;
			CancelInvoke("StopCrashFire");
		}
	}

	public override void Restart(Vector3 position, Quaternion rotation)
	{
		carRigidbody.useGravity = true;
		carTransform.position = position;
		carTransform.rotation = rotation;
		if ((bool)mapIndicator)
		{
			mapIndicator.gameObject.SetActive(true);
		}
	}

	private void RotateBodyOnCrash(int layer, float angle, Vector3 point)
	{
		// Stamps the time that OnCollisionStay throttles against.
		crashRoadSideTime = Time.time;
		Vector3 pos = bodyTransform.InverseTransformPoint(point);
		PlayCrashFire(pos);
		if (layer == 14)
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
	}

	public void SetCarPBdata(PBData data, bool isAI)
	{
		// Ignores frames meant for the other kind of car, so one data stream can drive both the AI
		// and non-AI ghost.
		if (data == null || IsAutoDriver != isAI)
		{
			return;
		}
		carTransform.position = data.World;
		if (!data.Hide)
		{
			carTransform.eulerAngles = data.Rotate;
			BodyRotationAngle = data.DriftAngle;
			carSteer = data.CarSteer;
			carSpeed = data.CurrentSpeed;
			// Lights, nitro and drift trail are toggled only when the recorded state changes, not
			// every frame.
			if (carBrakeState != data.CarBrake)
			{
				carBrakeState = data.CarBrake;
				TurnOnBlackLights(carBrakeState);
			}
			if (currentEffectNitros != data.FlagNitro)
			{
				currentEffectNitros = data.FlagNitro;
				ShowNitroEffect(currentEffectNitros != 0);
				carNitro = currentEffectNitros != 0;
			}
			if (data.IsDrift && !IsDrift)
			{
				driftState = true;
				driftTime = 0f;
				TurnOnBlackTrail(true);
			}
			else if (!data.IsDrift && IsDrift)
			{
				driftState = false;
				driftTime = 0f;
				TurnOnBlackTrail(false);
			}
			if (IsDrift)
			{
				driftTime += Time.deltaTime;
			}
		}
		else
		{
			HideGhostCar();
		}
	}

	public override void Setup(int id, VehicleInfo info, RaceManager raceMgr, bool autoDrive)
	{
		base.Setup(id, info, raceMgr, autoDrive);
		carDriver = new AbstractDriver(this, wayKnow);
		SetupCrashFire();
		playbackTime = 0f;
		if (!autoDrive)
		{
			SetTrailRenderer();
			shadowTransform.gameObject.SetActive(false);
			CarFacotry.SetupShadow(carBody.parent, CarInfoManager.CurrentCarId());
		}
	}

	protected void SetupCrashFire()
	{
		// Each car gets its own copy of the shared crash prefab, attached to the body and turned
		// to face backwards.
		GameObject gameObject = Object.Instantiate(raceMgr.crashEmitter) as GameObject;
		gameObject.transform.parent = bodyTransform;
		gameObject.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		crashEmitter = gameObject;
		crashEmitterLight = crashEmitter.GetComponentInChildren<Light>().gameObject;
		crashEmitter.SetActive(true);
		crashParticleEmitters = crashEmitter.GetComponentsInChildren<ParticleEmitter>();
		IsCrashFireOn = false;
	}

	protected void StopCrashFire()
	{
		IsCrashFireOn = false;
	}
}
