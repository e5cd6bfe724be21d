using System;
using UnityEngine;

/// <summary>
/// A race car that moves itself along the road: each FixedUpdate its speed
/// rises towards its top speed (a nitro adds to it), it heads along the road turned by its steer,
/// the roadside keeps it within the road's width, and its race-way awareness follows it through
/// the sections and laps. An opponent is a plain WMCar driven by DriverAuto.
/// </summary>
public class WMCar : WMVehicle
{
	private const float BRAKE_DECEL = 60f;

	private const float DRIFT_DECEL = 5f;

	private const float OVERSPEED_DECEL = 20f;

	private const float EAT_DISTANCE = 2.5f;

	public RaceManager raceMgr;

	public RaceRegister register;

	public AbstractDriver carDriver;

	public bool autoDrive;

	public bool isGrounded = true;

	public float flyTime;

	public bool isRaceFinished;

	public int currentLap;

	public int standing;

	public float totalTime;

	public float[] timeRecords;

	/// <summary>
	/// The car's velocity; a crash scales it down.
	/// </summary>
	public Vector3 addVelocity;

	public Transform carTransform;

	public Transform bodyTransform;

	public Transform carBody;

	public Transform shadowTransform;

	public Transform viewPoint;

	public Transform mapIndicator;

	public Rigidbody carRigidbody;

	public Vector3 rearWheelCenter = new Vector3(0f, 0f, -1.3f);

	public Vector3 rightPosition = new Vector3(1f, 0.5f, 0f);

	public Prop_Nitro stockNitro;

	public Prop_NitroDrift driftNitro;

	public bool carNitro;

	/// <summary>
	/// The nitro ids whose effect shows, as flags.
	/// </summary>
	public int currentEffectNitros;

	public SoundController sound;

	public Skidmarks skidmarks;

	public float[] skidmarkTime = new float[4];

	public ParticleEmitter skidSmoke;

	private Prop_Nitro eatNitro;

	private int poweredNitros;

	private float topSpeed;

	private float accel100;

	private float headingKick;

	private Vector3 lastForward;

	private FollowMode followMode;

	private Wheel[] wheels;

	private NitroFire[] nitroFires;

	private bool hasTrail;

	public bool IsAutoDriver
	{
		get { return autoDrive; }
	}

	public bool IsDrift
	{
		get { return driftState; }
	}

	private bool IsRunning
	{
		get
		{
			RaceStatus status = raceMgr.Status;
			return status == RaceStatus.Racing || status == RaceStatus.Stoped || status == RaceStatus.StopAfterGamePB;
		}
	}

	public virtual void Setup(int id, VehicleInfo info, RaceManager raceMgr, bool autoDrive)
	{
		this.raceMgr = raceMgr;
		this.autoDrive = autoDrive;
		carTransform = transform;
		carRigidbody = GetComponent<Rigidbody>();
		register = new RaceRegister();
		register.vehicle = info;
		SetTopSpeed(info.engineData.topSpeed, info.engineData.accel100);
		timeRecords = new float[Math.Max(RaceConst.MAX_CIRCLES, RaceManager.levelConfig.circles)];
		if (!autoDrive)
		{
			sound = raceMgr.sound;
		}
		wayKnow = new WMRaceWayAwareness(raceMgr.raceway);
		wayKnow.Locate(carTransform.position);
		lastForward = carTransform.forward;
		if (autoDrive)
		{
			stockNitro = new Prop_NitroAI(this, info.n2oCount, RaceConst.N2O_BUY_FULLTIME, RaceConst.N2O_BUY_FIRSTTIME, RaceConst.N2O_BUY_COOLTIME, RaceConst.N2O_ID_BUY);
		}
		else
		{
			stockNitro = new Prop_Nitro(this, 0, RaceConst.N2O_BUY_FULLTIME, RaceConst.N2O_BUY_FIRSTTIME, RaceConst.N2O_BUY_COOLTIME, RaceConst.N2O_ID_BUY);
		}
		driftNitro = new Prop_NitroDrift(this, 0, RaceConst.N2O_DRIFT_FULLTIME, 0f, 0f, RaceConst.N2O_ID_DRIFT);
		wheels = new Wheel[skidmarkTime.Length];
		for (int i = 0; i < wheels.Length; i++)
		{
			Transform column = carTransform.Find("wheel" + i);
			wheels[i] = new Wheel((column != null) ? column : carTransform);
		}
		CreateVisualObjects();
		if (autoDrive)
		{
			SetDriver(RaceConst.DriverMode.AutoMode);
		}
		else
		{
			SetDriver((GameSettings.ControlWay == (int)GameSettings.ControlWayEnum.GRAVITY) ? RaceConst.DriverMode.SensorMode : RaceConst.DriverMode.ScreenMode);
		}
	}

	protected virtual void CreateVisualObjects()
	{
		SetupSkidmarks();
		SetupNitro();
		SetupRacerCard(!autoDrive);
		SetupEatNitro();
	}

	protected void SetupSkidmarks()
	{
		skidmarks = gameObject.AddComponent<Skidmarks>();
	}

	/// <summary>
	/// The nitro flames under the car, hidden until a nitro fires.
	/// </summary>
	protected void SetupNitro()
	{
		nitroFires = gameObject.GetComponentsInChildren<NitroFire>();
		ShowNitroEffect(false);
	}

	/// <summary>
	/// The name card over a car is art only: there is nothing to set up for it here.
	/// </summary>
	protected void SetupRacerCard(bool isHero)
	{
	}

	/// <summary>
	/// A nitro pickup on the road gives one nitro of its own kind (id N2O_ID_PICK).
	/// </summary>
	protected void SetupEatNitro()
	{
		eatNitro = new Prop_Nitro(this, 0, RaceConst.N2O_PICK_FULLTIME, 0f, 0f, RaceConst.N2O_ID_PICK);
	}

	/// <summary>
	/// A replayed car draws its trail.
	/// </summary>
	protected void SetTrailRenderer()
	{
		hasTrail = true;
		SetChildActive("trail", true);
	}

	public void SetDriver(RaceConst.DriverMode mode)
	{
		switch (mode)
		{
		case RaceConst.DriverMode.ScreenMode:
			carDriver = new DriverScreen(this, wayKnow, raceMgr.raceUI);
			break;
		case RaceConst.DriverMode.SensorMode:
			carDriver = new DriverSensor(this, wayKnow, raceMgr.raceUI);
			break;
		default:
			StopDrift();
			Steer(0f);
			carBrake = false;
			carDriver = new DriverAuto(this, wayKnow, null);
			break;
		}
	}

	public void SetTopSpeed(float topSpeed, float accel100)
	{
		this.topSpeed = topSpeed;
		this.accel100 = accel100;
	}

	private void Update()
	{
		if (wayKnow != null && carDriver != null && IsRunning)
		{
			carDriver.Update();
		}
	}

	private void FixedUpdate()
	{
		if (wayKnow == null || !IsRunning)
		{
			return;
		}
		float deltaTime = Time.deltaTime;
		if (carDriver != null)
		{
			carDriver.FixedUpdate();
		}
		if (driftState)
		{
			driftTime += deltaTime;
		}
		stockNitro.UpdateStatus(deltaTime);
		driftNitro.UpdateStatus(deltaTime);
		eatNitro.UpdateStatus(deltaTime);
		ApplyAction1();
		CalculateState();
		bodyTransform.localEulerAngles = new Vector3(0f, BodyRotationAngle, 0f);
		WheelHit wheelHit = default(WheelHit);
		for (int i = 0; i < wheels.Length; i++)
		{
			wheels[i].wheelVelo = addVelocity;
			OnWheelGrounded(wheels[i], i, ref wheelHit);
		}
	}

	/// <summary>
	/// Drives the car one step: speed, heading along the road, the roadside, pickups, slipstream.
	/// </summary>
	protected virtual void ApplyAction1()
	{
		float deltaTime = Time.deltaTime;
		WMSectionPositionInfo info = wayKnow.posInfo;
		// A turn given from outside since the last step (a crash) swings the heading, then fades.
		headingKick = (headingKick + RaceUtils.Angle(lastForward, carTransform.forward)) * 0.95f;
		float speed = Vector3.Magnitude(addVelocity) * 3.6f;
		float top = topSpeed;
		float accel = 100f / accel100;
		if ((poweredNitros & RaceConst.N2O_ID_BUY) != 0)
		{
			top += RaceConst.N2O_BUY_TOPSPEED_ADD;
			accel += RaceConst.N2O_BUY_TOPSPEED_ADD / RaceConst.N2O_BUY_ACCEL_TIME;
		}
		if ((poweredNitros & (RaceConst.N2O_ID_PICK | RaceConst.N2O_ID_DRIFT)) != 0)
		{
			top += RaceConst.N2O_PICK_TOPSPEED_ADD;
			accel += RaceConst.N2O_PICK_TOPSPEED_ADD / RaceConst.N2O_PICK_ACCEL_TIME;
		}
		if (driftState)
		{
			speed -= DRIFT_DECEL * deltaTime;
		}
		else if (carBrake)
		{
			speed -= BRAKE_DECEL * deltaTime;
		}
		else if (speed < top)
		{
			speed = Mathf.Min(top, speed + accel * deltaTime);
		}
		else
		{
			speed = Math.Max(top, speed - OVERSPEED_DECEL * deltaTime);
		}
		carSpeedKM = Math.Max(0f, speed);
		carSpeedM = carSpeedKM / 3.6f;
		double heading = (carSteer * turnSpeed + headingKick) * Math.PI / 180.0;
		Vector3 direction = info.directionForward * (float)Math.Cos(heading) + info.directionRight * (float)Math.Sin(heading);
		addVelocity = direction * carSpeedM;
		Vector3 position = carTransform.position + addVelocity * deltaTime;
		wayKnow.current.GetSectionPositionInfo(position, info);
		float side = wayKnow.raceWay.roadSideWidth;
		if (info.left < side)
		{
			position += info.directionRight * (side - info.left);
		}
		else if (info.right < side)
		{
			position -= info.directionRight * (side - info.right);
		}
		carTransform.position = position;
		carTransform.rotation = Quaternion.LookRotation(direction);
		lastForward = carTransform.forward;
		if (autoDrive && !driftState && stockNitro.CouldFire())
		{
			stockNitro.FireProp();
		}
		EatNitroPoints();
		UpdateFollow();
	}

	private void EatNitroPoints()
	{
		NitroPoint_Manager points = raceMgr.nitroPointManager;
		if (points == null)
		{
			return;
		}
		Transform parent = points.transform;
		for (int i = parent.childCount - 1; i >= 0; i--)
		{
			GameObject pickup = parent.GetChild(i).gameObject;
			Vector3 offset = pickup.transform.position - carTransform.position;
			offset.y = 0f;
			if (pickup.activeSelf && Vector3.Magnitude(offset) < EAT_DISTANCE)
			{
				points.Eat(pickup);
				eatNitro.Add(1);
			}
		}
		if (eatNitro.CouldFire())
		{
			eatNitro.FireProp();
		}
	}

	/// <summary>
	/// Following another car closely, 5 to 50 behind it in its lane, is riding its slipstream.
	/// </summary>
	private void UpdateFollow()
	{
		FollowMode mode = FollowMode.NONE;
		foreach (WMCar car in raceMgr.cars)
		{
			if (car != this && car.wayKnow != null)
			{
				float behind = wayKnow.passDistance - car.wayKnow.passDistance;
				if (behind <= RaceConst.FOLLOW_DISTANCE_MIN && behind >= RaceConst.FOLLOW_DISTANCE_MAX && Mathf.Abs(car.wayKnow.posInfo.left - wayKnow.posInfo.left) < RaceConst.FOLLOW_X_OFFSET)
				{
					mode = FollowMode.BEHIND;
				}
			}
		}
		if (mode != followMode)
		{
			followMode = mode;
			OnFollowChanged(mode);
		}
	}

	/// <summary>
	/// Follows the car through the sections, counts its time and laps, and tells of a new
	/// section and a new lap.
	/// </summary>
	protected virtual void CalculateState()
	{
		int circles = RaceManager.levelConfig.circles;
		int lastReach = wayKnow.reachCounter;
		int moved = wayKnow.UpdatePosition(carTransform.position);
		currentLap = wayKnow.currentLap = Math.Min(Math.Max(wayKnow.reachCounter, 0), circles - 1);
		if (!isRaceFinished)
		{
			totalTime += Time.deltaTime;
			timeRecords[currentLap] += Time.deltaTime;
		}
		if (moved != 0)
		{
			if (carDriver != null)
			{
				carDriver.OnSectionChanged(moved > 0);
			}
			OnSectionChanged(moved > 0);
		}
		if (!isRaceFinished && lastReach >= 0 && wayKnow.reachCounter > lastReach)
		{
			bool finished = wayKnow.reachCounter >= circles;
			if (finished)
			{
				isRaceFinished = true;
				register.totalTime = totalTime;
			}
			OnNewLap(finished);
		}
	}

	protected virtual void OnWheelGrounded(Wheel w, int wheelIndex, ref WheelHit wh)
	{
	}

	protected virtual void OnNewLap(bool finished)
	{
		raceMgr.OnPassLap(this);
	}

	public virtual void OnSectionChanged(bool next)
	{
	}

	protected virtual void OnFollowChanged(FollowMode mode)
	{
	}

	protected virtual void OnFireNitro(int nitroID, bool fire)
	{
	}

	protected override void OnDriftStart()
	{
		TurnOnBlackTrail(true);
	}

	protected override void OnDriftStop()
	{
		TurnOnBlackTrail(false);
	}

	/// <summary>
	/// Out of the race: the car leaves the minimap.
	/// </summary>
	public virtual void OnKickout()
	{
		isRaceFinished = true;
		if (mapIndicator)
		{
			mapIndicator.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The race has stopped: the car lets go of the brake.
	/// </summary>
	public virtual void OnRaceStoped()
	{
		carBrake = false;
	}

	public void PowerNitro(int id)
	{
		poweredNitros |= id;
	}

	public void PowerOffNitro(int id)
	{
		poweredNitros &= ~id;
	}

	public void FireNitro(int id)
	{
		currentEffectNitros |= id;
		carNitro = true;
		ShowNitroEffect(true);
		OnFireNitro(id, true);
	}

	public void StopNitro(int id)
	{
		currentEffectNitros &= ~id;
		carNitro = currentEffectNitros != 0;
		ShowNitroEffect(carNitro);
		OnFireNitro(id, false);
	}

	/// <summary>
	/// Shows the flames, coloured by how many nitros burn at once.
	/// </summary>
	public void ShowNitroEffect(bool show)
	{
		int active = 0;
		for (int flags = currentEffectNitros; flags != 0; flags >>= 1)
		{
			active += flags & 1;
		}
		for (int i = 0; i < nitroFires.Length; i++)
		{
			nitroFires[i].gameObject.SetActive(show);
			if (show)
			{
				nitroFires[i].SetCurrentActiveNitros(active, autoDrive);
			}
		}
	}

	public void TireFireStart()
	{
		SetChildActive("tireFire", true);
	}

	public void TireFireStop()
	{
		SetChildActive("tireFire", false);
	}

	public void TurnOnBlackLights(bool on)
	{
		SetChildActive("brakeLights", on);
	}

	public void TurnOnBlackTrail(bool on)
	{
		if (hasTrail)
		{
			SetChildActive("blackTrail", on);
		}
	}

	private void SetChildActive(string name, bool active)
	{
		Transform child = carTransform.Find(name);
		if (child != null)
		{
			child.gameObject.SetActive(active);
		}
	}

	/// <summary>
	/// Places the car at a start position; Reset, which follows, stops it there.
	/// </summary>
	public virtual void Restart(Vector3 position, Quaternion rotation)
	{
		carTransform.position = position;
		carTransform.rotation = rotation;
	}

	/// <summary>
	/// The car's own state back to the start: standing, no drift, no nitro, props refilled.
	/// </summary>
	protected void _Reset()
	{
		addVelocity = Vector3.zero;
		carSpeedKM = 0f;
		carSpeedM = 0f;
		carSteer = 0f;
		carBrake = false;
		headingKick = 0f;
		driftState = false;
		driftTime = 0f;
		BodyRotationAngle = 0f;
		TurnOnBlackTrail(false);
		stockNitro.Reset();
		stockNitro.Refresh(register.vehicle.n2oCount);
		driftNitro.Reset();
		eatNitro.Reset();
		eatNitro.Refresh(0);
		poweredNitros = 0;
		currentEffectNitros = 0;
		carNitro = false;
		ShowNitroEffect(false);
		if (followMode != FollowMode.NONE)
		{
			followMode = FollowMode.NONE;
			OnFollowChanged(followMode);
		}
		lastForward = carTransform.forward;
		wayKnow.Locate(carTransform.position);
		if (carDriver != null)
		{
			carDriver.Reset();
		}
	}

	public virtual void Reset()
	{
		_Reset();
		isRaceFinished = false;
		currentLap = 0;
		standing = 0;
		totalTime = 0f;
		Array.Clear(timeRecords, 0, timeRecords.Length);
		if (mapIndicator)
		{
			mapIndicator.gameObject.SetActive(true);
		}
		register.Reset();
	}
}
