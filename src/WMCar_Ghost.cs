/*
 * Replays a recorded ghost car instead of simulating it. SetCarPBdata applies one recorded frame
 * of position, rotation, speed, brake, nitro and drift flags, and CalculateState turns that
 * replayed speed and the times from RaceGhostManager into the speed and lap-time fields.
 * Collisions with cars or the roadside play crash fire and crash sounds. For a ghost that is not
 * the auto driver, they also vibrate the device and count roadside crashes per lap. Crash fire is
 * an emitter that SetupCrashFire builds during Setup, so collision handling expects Setup to have
 * run first.
 */
using UnityEngine;

public class WMCar_Ghost : WMCar
{
	/// <summary>
	/// Replayed speed in km/h, copied from PBData.CurrentSpeed and used by CalculateState in place
	/// of a physics speed.
	/// </summary>
	private float carSpeed;

	/// <summary>
	/// Real time of the last roadside crash that was counted, so that crashes less than 3 s apart
	/// are counted once.
	/// </summary>
	private float lastCrashRoadSideTime;

	private GameObject crashEmitter;

	private GameObject crashEmitterLight;

	private ParticleEmitter[] crashParticleEmitters;

	/// <summary>
	/// Last applied brake flag, so the brake lights are switched only when the recorded flag
	/// changes.
	/// </summary>
	private bool carBrakeState;

	/// <summary>
	/// Seconds of replay, summed each frame in CalculateState and set back to 0 by Reset and Setup.
	/// </summary>
	public float playbackTime;

	/// <summary>
	/// Time.time of the last crash reaction, which OnCollisionStay uses to repeat reactions at most
	/// every 0.1 s.
	/// </summary>
	protected float crashRoadSideTime;

	/// <summary>
	/// The getter reports only the first emitter. The setter switches the light and sets emit on
	/// every emitter, and reactivates the root object when turning on, because Reset deactivates
	/// it.
	/// </summary>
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

	protected override void ApplyAction1()
	{
	}

	protected override void CalculateState()
	{
		base.CalculateState();
		carSpeedKM = carSpeed;
		// Converts km/h to m/s, so 100 km/h gives about 27.8 m/s.
		carSpeedM = carSpeedKM * 0.2777778f;
		// Zeroed after base.CalculateState on every frame, so a ghost never builds up air time.
		flyTime = 0f;
		playbackTime += Time.deltaTime;
		totalTime = RaceGhostManager.TotalTime;
		// An auto-driver ghost keeps the base speed and total time but writes no lap records.
		if (IsAutoDriver)
		{
			return;
		}
		// Finished laps take their times from the manager, and the current lap gets the rest:
		// totalTime 95 with laps of 40 and 42 gives 13 for lap 2.
		float finishedLapsTime = 0f;
		for (int i = 0; i < currentLap; i++)
		{
			timeRecords[i] = RaceGhostManager.GetCircleTime(i);
			finishedLapsTime += timeRecords[i];
		}
		timeRecords[currentLap] = totalTime - finishedLapsTime;
	}

	protected override void CreateVisualObjects()
	{
		SetupSkidmarks();
		SetupNitro();
		SetupRacerCard(false);
		SetupEatNitro();
	}

	/// <summary>
	/// SetCarPBdata sets the recorded position just before calling this, so the 100-unit drop does
	/// not pile up from frame to frame.
	/// </summary>
	private void HideGhostCar()
	{
		carTransform.position += new Vector3(0f, -100f, 0f);
	}

	protected void OnCollisionEnter(Collision collInfo)
	{
		if (IsAutoDriver)
		{
			return;
		}
		WMSectionPositionInfo posInfo = wayKnow.posInfo;
		// Contacts are read from last to first. Every car contact is handled, the first roadside
		// contact ends the loop, and contacts on other layers are skipped.
		for (int i = collInfo.contacts.Length - 1; i >= 0; i--)
		{
			int layer = collInfo.contacts[i].otherCollider.gameObject.layer;
			if (layer == RaceConst.LAYER_CAR)
			{
				// A contact point with a negative local x lies on the car's left side.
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
				continue;
			}
			if (layer != RaceConst.LAYER_ROADSIDE)
			{
				continue;
			}
			// Speed is cut only above the minimum, so slow scrapes keep their velocity.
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
			// Vibration and crash counting happen only while the race status is Racing or
			// StopAfterGamePB.
			if (raceMgr.Status == RaceStatus.Racing || raceMgr.Status == RaceStatus.StopAfterGamePB)
			{
				PlatformUtil.Instance.Sys_Vibrate(100);
				float realtimeSinceStartup = Time.realtimeSinceStartup;
				// Real time ignores time scale. With crashes at 10.0, 11.5 and 13.2 s, the ones at
				// 10.0 and 13.2 are counted.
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
		// Every crash reaction stamps crashRoadSideTime, so a lasting contact is handled again at
		// most every 0.1 s.
		if (Time.time - crashRoadSideTime > 0.1f)
		{
			OnCollisionEnter(collInfo);
		}
	}

	public override void OnKickout()
	{
		base.OnKickout();
		raceMgr.Finished(RaceConst.RACE_FINISHED_OUT);
	}

	/// <summary>
	/// An auto-driver ghost uses the base lap logic. Otherwise a finished race ends through
	/// raceMgr, and a completed lap is reported to raceMgr.
	/// </summary>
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
		// The lap banner appears only once reachCounter is not negative and more than 600 units of
		// the lap are done.
		if (!IsAutoDriver && wayKnow.reachCounter >= 0 && wayKnow.lapDistance > 600f)
		{
			raceMgr.LapFontShow(wayKnow.currentLap + 1);
		}
	}

	protected override void OnWheelGrounded(Wheel w, int wheelIndex, ref WheelHit wh)
	{
		// Without skidmarks or drift, the mark chain is broken with -1 and the skid sound stops.
		if (!skidmarks || !IsDrift)
		{
			w.lastSkidmark = -1;
			if (sound)
			{
				sound.PlaySkid(false, 0f);
			}
			return;
		}
		// While a chain is running, each wheel builds up at least 0.02 s before it emits. At 0.016
		// s per frame, it emits on every second frame.
		if (skidmarkTime[wheelIndex] < 0.02 && w.lastSkidmark != -1)
		{
			skidmarkTime[wheelIndex] += Time.deltaTime;
			return;
		}
		float markTime = skidmarkTime[wheelIndex] != 0f ? skidmarkTime[wheelIndex] : Time.deltaTime;
		markTime *= 0.5f;
		// Clears this wheel's built-up time once it emits.
		skidmarkTime[wheelIndex] = 0f;
		float bodyYaw = bodyTransform.localEulerAngles.y;
		// Folds the yaw into 0 to 180, so 350 degrees becomes 10. Times 0.1, it sets the mark
		// width and skid volume, and the smoke size factor is clamped to 0.8 to 1.
		if (bodyYaw > 180f)
		{
			bodyYaw = 360f - bodyYaw;
		}
		Vector3 smokeVelocity = base.transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
		// Fills the gap since the last emit with smoke at a random rate per second. At rate 20,
		// from 1.00 s to 1.05 s the steps are 20 and 21, one step is crossed, and the loop emits
		// at t = 0 and t = 1.
		if (!autoDrive && w.lastSkidmark != -1)
		{
			float emissionRate = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
			float lastEmitStep = w.lastEmitTime * emissionRate;
			float emitStep = Time.time * emissionRate;
			int stepsCrossed = Mathf.CeilToInt(emitStep) - Mathf.CeilToInt(lastEmitStep);
			int firstStep = Mathf.CeilToInt(lastEmitStep);
			for (int i = 0; i <= stepsCrossed; i++)
			{
				float t = Mathf.InverseLerp(lastEmitStep, emitStep, firstStep + i);
				skidSmoke.Emit(Vector3.Lerp(w.lastEmitPosition, w.steerColumn.position, t) + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), smokeVelocity + w.wheelVelo * 0.05f, Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(bodyYaw * 0.1f, 0.8f, 1f), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), Color.white);
			}
		}
		else
		{
			skidSmoke.Emit(w.steerColumn.position + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), smokeVelocity + w.wheelVelo * 0.05f, Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(bodyYaw * 0.1f, 0.8f, 1f), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), Color.white);
		}
		// Stores the point, the time and the returned mark index, so the next call can interpolate
		// and extend the same chain.
		w.lastEmitPosition = wh.point;
		w.lastEmitTime = Time.time;
		w.lastSkidmark = skidmarks.AddSkidMark(wh.point, wh.normal, bodyYaw * 0.1f, w.lastSkidmark);
		if (sound)
		{
			sound.PlaySkid(true, Mathf.Clamp01(bodyYaw * 0.1f));
		}
	}

	private void PlayCrashFire(Vector3 pos)
	{
		// No fire at the fastest quality setting or below the minimum speed. Each trigger restarts
		// the 0.1 s stop timer, so repeated crashes keep the fire burning.
		if (!QualityManager.IsFastest() && carSpeedKM > RaceConst.CRASH_PLAYFIRE_SPEED_MIN)
		{
			pos.y = rightPosition.y;
			crashEmitter.transform.localPosition = pos;
			IsCrashFireOn = true;
			CancelInvoke("StopCrashFire");
			Invoke("StopCrashFire", 0.1f);
		}
	}

	/// <summary>
	/// Calls _Reset rather than base.Reset, then clears lap, time, brake, playback and crash-fire
	/// state.
	/// </summary>
	public override void Reset()
	{
		_Reset();
		isRaceFinished = false;
		currentLap = 0;
		standing = 0;
		totalTime = 0f;
		for (int i = 0; i < RaceConst.MAX_CIRCLES; i++)
		{
			timeRecords[i] = 0f;
		}
		if (mapIndicator)
		{
			mapIndicator.gameObject.SetActive(true);
		}
		if (register != null)
		{
			register.Reset();
		}
		carBrakeState = false;
		playbackTime = 0f;
		// Only when SetupCrashFire has already run.
		if (crashEmitter)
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
		if (mapIndicator)
		{
			mapIndicator.gameObject.SetActive(true);
		}
	}

	private void RotateBodyOnCrash(int layer, float angle, Vector3 point)
	{
		// Stamps the time for the OnCollisionStay throttle and places the fire at the contact
		// point in body space.
		crashRoadSideTime = Time.time;
		Vector3 pos = bodyTransform.InverseTransformPoint(point);
		PlayCrashFire(pos);
		if (layer == RaceConst.LAYER_CAR)
		{
			sound.PlayCrash(SoundController.SoundType.AUDIO_CRASHCAR, 1f);
		}
		else
		{
			// Roadside contacts within 0.75 of the body's centre line play SPRING1, and the others
			// play SPRING2.
			sound.PlayCrash((Mathf.Abs(pos.x) < 0.75f) ? SoundController.SoundType.AUDIO_CRASHSPRING1 : SoundController.SoundType.AUDIO_CRASHSPRING2, 1f);
		}
	}

	private void RotateOtherCarOnCrash(Collider otherCollider, float angle)
	{
	}

	public void SetCarPBdata(PBData data, bool isAI)
	{
		// Ignores a null frame, and any frame whose AI flag does not match this car.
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
			// Brake lights, nitro effect and drift trail change only when the recorded flag
			// differs from the current state. driftTime restarts at each drift change and grows
			// while drifting.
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
		// Replaces the driver set up by base.Setup, so the ghost is moved only by replayed data.
		carDriver = new AbstractDriver(this, wayKnow);
		SetupCrashFire();
		playbackTime = 0f;
		if (!autoDrive)
		{
			// A ghost that is not the auto driver gets a trail and a car-specific shadow in place
			// of the default one.
			SetTrailRenderer();
			shadowTransform.gameObject.SetActive(false);
			CarFacotry.SetupShadow(carBody.parent, CarInfoManager.CurrentCarId());
		}
	}

	protected void SetupCrashFire()
	{
		// Places a copy of raceMgr.crashEmitter under the body, turned 180 degrees. It needs a
		// Light child. The object is activated before the emitters are gathered, because
		// GetComponentsInChildren skips inactive objects by default.
		GameObject emitter = Object.Instantiate(raceMgr.crashEmitter) as GameObject;
		emitter.transform.parent = bodyTransform;
		emitter.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		crashEmitter = emitter;
		crashEmitterLight = crashEmitter.GetComponentInChildren<Light>().gameObject;
		crashEmitter.SetActive(true);
		crashParticleEmitters = crashEmitter.GetComponentsInChildren<ParticleEmitter>();
		IsCrashFireOn = false;
	}

	/// <summary>
	/// Called by name through Invoke, so renaming it stops the fire from ever turning off.
	/// </summary>
	protected void StopCrashFire()
	{
		IsCrashFireOn = false;
	}
}
