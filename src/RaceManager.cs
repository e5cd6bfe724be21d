using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs a race on its track scene: lines up the hero (or, in a replay, the ghost) and the
/// opponents on the grid, counts down 3-2-1-GO, keeps the standings, records the replay, pauses,
/// restarts and finishes the race, and then shows the result.
/// </summary>
public class RaceManager : MonoBehaviour
{
	private const float COUNTDOWN_TIME = 3f;

	private const float GRID_ROW_DISTANCE = 8f;

	public static RaceManager instance;

	public static RaceConfig levelConfig;

	/// <summary>
	/// A race of the levels; award-rank races and replays are not.
	/// </summary>
	public static bool IsNormal = true;

	public RaceUIImpl raceUI;

	public WMRaceWay raceway;

	public SoundController sound;

	public CarCamera carCamera;

	public RaceResource resource;

	public GameObject crashEmitter;

	public GameObject prefabNitroPointsManager;

	public NitroPoint_Manager nitroPointManager;

	public WMCar[] cars;

	public WMCar hero;

	private RaceStatus status = RaceStatus.Idle;

	private RaceStatus savedStatus;

	private int playerCount;

	private float countTime;

	/// <summary>
	/// The seed of the race's random rolls, drawn at its start and used again by Restart.
	/// </summary>
	private int seed;

	private WMCar[] gridOrder;

	public RaceStatus Status
	{
		get { return status; }
	}

	/// <summary>
	/// Racers still in the race; the kicked-out ones are moved behind them in cars.
	/// </summary>
	public int PlayerCount
	{
		get { return playerCount; }
	}

	public static int GetStartPlayerCount()
	{
		return RaceGhostManager.racerCount;
	}

	private void Awake()
	{
		instance = this;
		IsNormal = !RaceGhostManager.isReplay && !SceneConstant.isAwardRank;
	}

	private void Start()
	{
		seed = Random.Range(0, int.MaxValue);
		Random.seed = seed;
		playerCount = GetStartPlayerCount();
		cars = new WMCar[playerCount];
		for (int i = 0; i < playerCount; i++)
		{
			Vector3 position;
			Quaternion rotation;
			GetGridPlace(i, out position, out rotation);
			string prefab = (i > 0) ? "AI" : (RaceGhostManager.isReplay ? "Ghost" : "Hero");
			GameObject car = (GameObject)Instantiate(Resources.Load("Prefab/Car/" + prefab), position, rotation);
			cars[i] = car.GetComponent<WMCar>();
			cars[i].Setup(i, (i > 0) ? levelConfig.AIs[i - 1] : RaceGhostManager.hero, this, i > 0);
		}
		hero = cars[0];
		gridOrder = (WMCar[])cars.Clone();
		carCamera.target = hero.carTransform;
		nitroPointManager = NitroPoint_Manager.Setup(this);
		raceUI.Setup(this);
		StartCountDown();
		if (IsNormal && RaceConst.IsNewGuideLevel)
		{
			raceUI.ShowHelp();
		}
	}

	/// <summary>
	/// Two cars a row behind the start line, the hero first.
	/// </summary>
	private void GetGridPlace(int index, out Vector3 position, out Quaternion rotation)
	{
		WMSectionPositionInfo info = new WMSectionPositionInfo();
		raceway.FindSection(raceway.RoadLength - GRID_ROW_DISTANCE * (index / 2 + 1), info);
		float lane = (raceway.RoadWidth - 2f * raceway.roadSideWidth) * 0.25f;
		position = info.position + info.directionRight * ((index % 2 == 0) ? -lane : lane);
		rotation = Quaternion.LookRotation(info.directionForward);
	}

	private void StartCountDown()
	{
		RaceGhostManager.Reset();
		countTime = COUNTDOWN_TIME;
		status = RaceStatus.Ready;
	}

	/// <summary>
	/// Records the hero's frame once the cars have moved, and counts down.
	/// </summary>
	private void Update()
	{
		if (status == RaceStatus.Racing && !RaceGhostManager.isReplay)
		{
			RaceGhostManager.Record(hero, Time.deltaTime);
		}
		if (status != RaceStatus.Ready)
		{
			return;
		}
		countTime -= Time.deltaTime;
		if (countTime > 0f)
		{
			raceUI.ShowCountDown(Mathf.CeilToInt(countTime));
			return;
		}
		status = RaceStatus.Racing;
		raceUI.ShowRacingWindow(true);
	}

	private void FixedUpdate()
	{
		if (status == RaceStatus.Racing)
		{
			UpdateStandings();
		}
		if (RaceGhostManager.isReplay && (status == RaceStatus.Racing || status == RaceStatus.StopAfterGamePB)
			&& !RaceGhostManager.Play((WMCar_Ghost)hero, Time.deltaTime))
		{
			status = RaceStatus.StopPB;
			SceneConstant.ShowCommonScene(0);
		}
	}

	/// <summary>
	/// Finished racers by time first, then the others by the distance they have come.
	/// </summary>
	private void UpdateStandings()
	{
		List<WMCar> order = new List<WMCar>(cars);
		order.RemoveRange(playerCount, cars.Length - playerCount);
		order.Sort(CompareStanding);
		for (int i = 0; i < order.Count; i++)
		{
			order[i].standing = i;
		}
	}

	private static int CompareStanding(WMCar a, WMCar b)
	{
		if (a.isRaceFinished != b.isRaceFinished)
		{
			return a.isRaceFinished ? -1 : 1;
		}
		return a.isRaceFinished ? a.totalTime.CompareTo(b.totalTime) : b.wayKnow.passDistance.CompareTo(a.wayKnow.passDistance);
	}

	public void Finished()
	{
		Finished(RaceConst.RACE_FINISHED_SUCCESS);
	}

	/// <summary>
	/// The hero is through (or out): the standings are fixed, the hero is handed to the autopilot,
	/// the replay is saved and the result shows. A replay plays on to its last frame.
	/// </summary>
	public void Finished(int finishedStatus)
	{
		if (status != RaceStatus.Racing)
		{
			return;
		}
		if (RaceGhostManager.isReplay)
		{
			status = RaceStatus.StopAfterGamePB;
			return;
		}
		status = RaceStatus.Stoped;
		UpdateStandings();
		LevelInfo info = levelConfig.info;
		// A time-attack race is lost past the last of its time limits.
		if (finishedStatus == RaceConst.RACE_FINISHED_SUCCESS && info.RaceType.Id == RaceType.RANK_HARD && hero.totalTime > info.TimeLimitPassStandard[info.TimeLimitPassStandard.Length - 1])
		{
			finishedStatus = RaceConst.RACE_FINISHED_NOTIME;
		}
		RaceRegister[] registers = new RaceRegister[cars.Length];
		for (int i = 0; i < cars.Length; i++)
		{
			registers[i] = cars[i].register;
			registers[i].standing = cars[i].standing;
			registers[i].totalTime = cars[i].totalTime;
		}
		hero.register.finishedStatus = finishedStatus;
		hero.OnRaceStoped();
		RaceGhostManager.Record(hero, Time.deltaTime);
		RaceGhostManager.Save(hero);
		raceUI.HideRacingWindow();
		NewResultController.Create(registers);
	}

	/// <summary>
	/// In a kick-out race (race type 2) each lap the leader completes puts the last racer out.
	/// </summary>
	public void OnPassLap(WMCar car)
	{
		if (levelConfig.info.RaceType.Id != RaceType.RANK_REALISTIC || car.standing != 0 || car.isRaceFinished || playerCount < 2 || status != RaceStatus.Racing)
		{
			return;
		}
		int last = System.Array.FindIndex(cars, IsLast);
		WMCar kicked = cars[last];
		cars[last] = cars[playerCount - 1];
		cars[playerCount - 1] = kicked;
		playerCount--;
		kicked.standing = playerCount;
		kicked.OnKickout();
	}

	private bool IsLast(WMCar car)
	{
		return car.standing == playerCount - 1;
	}

	public void NewLap(int lap)
	{
		raceUI.NewLap(lap);
	}

	/// <summary>
	/// The big lap numeral near the line is art only.
	/// </summary>
	public void LapFontShow(int lap)
	{
	}

	public void OnHeroEvent(StrategyManager.HeroEvent evt)
	{
		raceUI.ShowHeroEventMessage(evt);
	}

	/// <summary>
	/// Stops the race where it is (pause, tutorial); Continue goes on from there.
	/// </summary>
	public void Suspend()
	{
		if (status != RaceStatus.Paused)
		{
			savedStatus = status;
			status = RaceStatus.Paused;
		}
	}

	public void Continue()
	{
		if (status == RaceStatus.Paused)
		{
			status = savedStatus;
		}
	}

	public void Pause()
	{
		Suspend();
		raceUI.ShowPauseWindow();
	}

	/// <summary>
	/// Every car back on its own grid place, every pickup back, the nitros refilled, the same random
	/// rolls, and the countdown again.
	/// </summary>
	public void Restart()
	{
		Random.seed = seed;
		System.Array.Copy(gridOrder, cars, cars.Length);
		playerCount = cars.Length;
		for (int i = 0; i < cars.Length; i++)
		{
			Vector3 position;
			Quaternion rotation;
			GetGridPlace(i, out position, out rotation);
			cars[i].Restart(position, rotation);
			cars[i].Reset();
		}
		hero.stockNitro.Refresh(GameSettings.CountN2O);
		nitroPointManager.Reset();
		raceUI.Reset();
		StartCountDown();
	}
}
