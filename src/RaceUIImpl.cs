/*
 * Turns the player's presses and tilt into the hero's steer and brake, and mirrors the race on
 * screen. RaceManager.Start calls Setup once; Setup stores the manager, fixes the control way for
 * the race and ends with Reset. Update then reads mgr.hero's time and standing every frame, so
 * Setup has to run first. The pauseController field is state shared across methods: the pause
 * window or the N2O quick shop sets it, and HidePauseWindow clears it. While it is set, OnPause
 * and OnNitro do nothing.
 */
using UnityEngine;

/// <summary>
/// The race screen: countdown, lap, time and place, the pause and nitro buttons, the minimap, the
/// award hint and the tutorial. It is also the hero's input: steer and brake from the turn and
/// brake buttons (a brake button brakes and steers to its side), or steer from the phone's tilt
/// when GameSettings.ControlWay is gravity.
/// </summary>
public class RaceUIImpl : MonoBehaviour, RaceUI, PE_IUserInput
{
	/// <summary>
	/// Tilt is doubled and then clamped to -1..1. An acceleration.x of 0.3 steers 0.6, and 0.7
	/// gives 1.4, which is clamped to full lock 1.
	/// </summary>
	private const float GRAVITY_STEER_RATIO = 2f;

	public RaceUI_ButtonX btnTurnLeft;

	public RaceUI_ButtonX btnTurnRight;

	public RaceUI_ButtonX btnBrakeLeft;

	public RaceUI_ButtonX btnBrakeRight;

	public UISprite spriteRaceMode;

	public GameObject btnPause;

	public GameObject btnNitro;

	public GameObject btnDriftNitro;

	public GameObject gravityTip;

	public ReadyGo readyGo;

	public MiniMap miniMap;

	public AwardHintWidget awardHint;

	public TutorialController tutorial;

	public UILabel labelLap;

	public UILabel labelTime;

	public UILabel labelStanding;

	public UILabel labelMessage;

	private RaceManager mgr;

	private AbstractController pauseController;

	/// <summary>
	/// Read only in Setup, so a change to GameSettings.ControlWay takes effect at the next race's
	/// Setup.
	/// </summary>
	private bool gravity;

	public bool BrakeKey
	{
		get { return btnBrakeLeft.isPressed || btnBrakeRight.isPressed; }
	}

	public int CarSteerPressed
	{
		get
		{
			// Left is tested first, so holding a left and a right button together steers -1.
			if (btnTurnLeft.isPressed || btnBrakeLeft.isPressed)
			{
				return -1;
			}
			return (btnTurnRight.isPressed || btnBrakeRight.isPressed) ? 1 : 0;
		}
	}

	public float CarSteer
	{
		get { return gravity ? Mathf.Clamp(Input.acceleration.x * GRAVITY_STEER_RATIO, -1f, 1f) : CarSteerPressed; }
	}

	public void Setup(RaceManager mgr)
	{
		this.mgr = mgr;
		gravity = GameSettings.ControlWay == (int)GameSettings.ControlWayEnum.GRAVITY;
		btnTurnLeft.cachedGameObject.SetActive(!gravity);
		btnTurnRight.cachedGameObject.SetActive(!gravity);
		spriteRaceMode.spriteName = "mode_" + RaceManager.levelConfig.info.RaceType.Id;
		UIEventListener.Get(btnPause).onClick = OnPause;
		UIEventListener.Get(btnNitro).onClick = OnNitro;
		UIEventListener.Get(btnDriftNitro).onClick = OnDriftNitro;
		miniMap.Setup(mgr.resource, mgr);
		awardHint.SetContent(RaceManager.levelConfig.info);
		Reset();
	}

	public void Reset()
	{
		// Turns the screen back on after HideRacingWindow switched it off at the finish;
		// RaceManager.Restart reaches here as well.
		gameObject.SetActive(true);
		NewLap(0);
		labelMessage.text = string.Empty;
		awardHint.gameObject.SetActive(true);
	}

	private void Update()
	{
		WMCar hero = mgr.hero;
		labelTime.text = Utils.ConvertTime2String(hero.totalTime);
		// Standing is zero-based, and PlayerCount drops as knockout racers are put out; second of
		// three still racing shows "2/3".
		labelStanding.text = string.Format("{0}/{1}", hero.standing + 1, mgr.PlayerCount);
	}

	private void OnPause(GameObject go)
	{
		// Opens only one pause window at a time, and only during the countdown or the race.
		if (pauseController == null && (mgr.Status == RaceStatus.Racing || mgr.Status == RaceStatus.Ready))
		{
			mgr.Pause();
		}
	}

	/// <summary>
	/// Fires a stock nitro from the N2O count; with none left the N2O quick shop opens.
	/// </summary>
	private void OnNitro(GameObject go)
	{
		Prop_Nitro nitro = mgr.hero.stockNitro;
		if (mgr.Status != RaceStatus.Racing || pauseController != null)
		{
			return;
		}
		if (nitro.NeedBuy())
		{
			// The race is suspended while the shop is open; OnN2OShopClosed reloads the stock from
			// GameSettings.CountN2O, since buying changes that count, and then continues the race.
			mgr.Suspend();
			pauseController = NewN2OPauseController.Create(OnN2OShopClosed);
		}
		else if (nitro.CouldFire())
		{
			nitro.FireProp();
			// Writes the remaining count back, because Restart refills stockNitro from
			// GameSettings.CountN2O.
			GameSettings.CountN2O = nitro.count;
		}
	}

	private void OnN2OShopClosed(GameObject go)
	{
		HidePauseWindow();
		mgr.hero.stockNitro.Refresh(GameSettings.CountN2O);
		mgr.Continue();
	}

	private void OnDriftNitro(GameObject go)
	{
		if (mgr.Status == RaceStatus.Racing && mgr.hero.driftNitro.CouldFire())
		{
			mgr.hero.driftNitro.FireProp();
		}
	}

	public void ShowCountDown(int clock)
	{
		readyGo.ShowNum(clock);
		gravityTip.SetActive(gravity);
	}

	public void ShowRacingWindow(bool showGo)
	{
		gravityTip.SetActive(false);
		if (showGo)
		{
			// 0 follows the 3, 2, 1 that ShowCountDown passes through Mathf.CeilToInt while the
			// count is above zero.
			readyGo.ShowNum(0);
		}
	}

	public void HideRacingWindow()
	{
		gameObject.SetActive(false);
	}

	public void NewLap(int lap)
	{
		// The lap is zero-based, so lap 0 of a three-lap level shows "1/3".
		labelLap.text = string.Format("{0}/{1}", lap + 1, RaceManager.levelConfig.circles);
	}

	public void ShowHeroEventMessage(StrategyManager.HeroEvent evt)
	{
		labelMessage.text = evt.ToString();
	}

	public void ShowPauseWindow()
	{
		pauseController = NewPauseController.Create();
	}

	public void HidePauseWindow()
	{
		// Repeated hides are harmless, and clearing the field lets OnPause and OnNitro act again.
		if (pauseController != null)
		{
			pauseController.Remove();
			pauseController = null;
		}
	}

	public void ContinueRace()
	{
		HidePauseWindow();
		mgr.Continue();
	}

	public void RestartRace()
	{
		HidePauseWindow();
		mgr.Restart();
	}

	public void ShowFinishedWindow()
	{
		HideRacingWindow();
	}

	public void HideFinishedWindow()
	{
		gameObject.SetActive(true);
	}

	public void ShowSettingWindow()
	{
		ShowPauseWindow();
	}

	public void HideSettingWindow()
	{
		HidePauseWindow();
	}

	public TutorialController ShowHelp()
	{
		tutorial.raceMgr = mgr;
		tutorial.gameObject.SetActive(true);
		return tutorial;
	}

	public void ContinueHelp()
	{
		tutorial.gameObject.SetActive(true);
	}

	public void StopHelp()
	{
		tutorial.gameObject.SetActive(false);
	}

	public void SuspendHelp()
	{
		tutorial.gameObject.SetActive(false);
	}

	public void FlashScreen(UIEventListener.VoidDelegate hdlr)
	{
		// Runs the handler at once with this screen's object.
		hdlr(gameObject);
	}
}
