/*
 * Sends analytics events through the platform utility. Each CheckFirst wrapper keeps one
 * PlayerPrefs flag per name, so its event goes out once while the stored prefs last; Pause also
 * tells the pay plugin.
 */
using UnityEngine;

/// <summary>
/// Analytics events, sent through the platform. CheckFirst* send their event the first time only.
/// </summary>
public class UMengConstant
{
	private const string FIRST = "umeng_first_";

	private static void CheckFirst(string name)
	{
		// The flag, keyed as FIRST plus the name such as umeng_first_Drift, is set before the
		// event is sent.
		if (PlayerPrefs.GetInt(FIRST + name, 0) == 0)
		{
			PlayerPrefs.SetInt(FIRST + name, 1);
			OnEvent("First", name);
		}
	}

	public static void CheckFirstAboutView() { CheckFirst("AboutView"); }
	public static void CheckFirstCarPaintView() { CheckFirst("CarPaintView"); }
	public static void CheckFirstClickCar() { CheckFirst("ClickCar"); }
	public static void CheckFirstClickLevel() { CheckFirst("ClickLevel"); }
	public static void CheckFirstCoinView() { CheckFirst("CoinView"); }
	public static void CheckFirstDrift() { CheckFirst("Drift"); }
	public static void CheckFirstExamView() { CheckFirst("ExamView"); }
	public static void CheckFirstGarageView() { CheckFirst("GarageView"); }
	public static void CheckFirstHelpView() { CheckFirst("HelpView"); }
	public static void CheckFirstLaunch() { CheckFirst("Launch"); }
	public static void CheckFirstLevelView() { CheckFirst("LevelView"); }
	public static void CheckFirstMainView() { CheckFirst("MainView"); }
	public static void CheckFirstN2OView() { CheckFirst("N2OView"); }
	public static void CheckFirstPersonalView() { CheckFirst("PersonalView"); }
	public static void CheckFirstRankView() { CheckFirst("RankView"); }
	public static void CheckFirstServiceView() { CheckFirst("ServiceView"); }
	public static void CheckFirstSettingView() { CheckFirst("SettingView"); }
	public static void CheckFirstVisitMainView() { CheckFirst("VisitMainView"); }

	/// <summary>
	/// Whole frames per second, lowest then average, e.g. "24_31".
	/// </summary>
	public static string FormatFPS(float minimumFPS, float averageFPS)
	{
		// The format rounds to whole numbers: 23.6 and 30.7 give "24_31".
		return string.Format("{0:0}_{1:0}", minimumFPS, averageFPS);
	}

	public static void OnEvent(string eventId, string label)
	{
		PlatformUtil.Instance.UMeng_OnEvent(eventId, label);
	}

	public static void Pause()
	{
		// The pay plugin hears of the pause before the event is logged; Resume only logs.
		PlatformUtil.Instance.Pay_OnGamePause();
		OnEvent("Game", "Pause");
	}

	public static void Resume()
	{
		OnEvent("Game", "Resume");
	}
}
