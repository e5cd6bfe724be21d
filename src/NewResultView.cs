using UnityEngine;

/// <summary>
/// The result screen: passed or not, the hero's place, time and medals, each racer's place and
/// time, and the buttons to retry, continue, go to the garage, go to the levels, race the next level or
/// see the online ranking; the next level's button shows only when that level is unlocked.
/// </summary>
public class NewResultView : AbstractView
{
	public GameObject parentPan;

	public GameObject btnRetry;

	public GameObject btnContinue;

	public GameObject btnBackToCarView;

	public GameObject btnReturnToLevel;

	public GameObject btnViewOnline;

	public GameObject btnNextLevel;

	public UILabel labelResult;

	public UILabel labelStanding;

	public UILabel labelTime;

	public UILabel labelMedal;

	public UILabel labelRacers;

	public GameObject widgetUnlock;

	public UIEventListener.VoidDelegate delBackToCarView;

	public UIEventListener.VoidDelegate delContinue;

	public UIEventListener.VoidDelegate delRetry;

	public UIEventListener.VoidDelegate delReturnToLevel;

	public UIEventListener.VoidDelegate delViewOnline;

	public UIEventListener.VoidDelegate delNextLevel;

	private void Start()
	{
		UIEventListener.Get(btnRetry).onClick = delRetry;
		UIEventListener.Get(btnContinue).onClick = delContinue;
		UIEventListener.Get(btnBackToCarView).onClick = delBackToCarView;
		UIEventListener.Get(btnReturnToLevel).onClick = delReturnToLevel;
		UIEventListener.Get(btnViewOnline).onClick = delViewOnline;
		UIEventListener.Get(btnNextLevel).onClick = delNextLevel;
	}

	public void UpdateResult(bool isPass, int standing, RaceRegister hero, RaceRegister[] registers, bool isUnlock, int medalCount)
	{
		labelResult.text = isPass ? "PASS" : "FAIL";
		labelStanding.text = standing.ToString();
		labelTime.text = Utils.ConvertTime2String(hero.totalTime);
		labelMedal.text = medalCount.ToString();
		widgetUnlock.SetActive(isUnlock);
		int next = LevelInfoManager.GetSelectedLevelInfo().Id + 1;
		btnNextLevel.SetActive(next < LevelInfoData.datas.Length && !LevelInfoManager.IsLevelLocked(LevelInfoData.datas[next].ChapterId, next));
		string racers = string.Empty;
		foreach (RaceRegister register in registers)
		{
			racers += string.Format("{0} {1}{2}\n", register.standing + 1, Utils.ConvertTime2String(register.totalTime), register.vehicle.isHero ? " *" : string.Empty);
		}
		labelRacers.text = racers;
	}
}
