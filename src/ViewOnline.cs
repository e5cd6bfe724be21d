using UnityEngine;

/// <summary>
/// The online tables opened from the result screen: a level's records, an exam's records and the
/// richest users, one tab each.
/// </summary>
public class ViewOnline : AbstractView
{
	public enum TabEnum
	{
		Level,
		Exam,
		Wealth,
	}

	public static int CurrentLevel;
	public static int CurrentExam;

	public RaceDataProvider raceProvider;
	public WealthDataProvider wealthProvider;
	public GameObject btnLevel;
	public GameObject btnExam;
	public GameObject btnWealth;
	public GameObject btnBack;

	public static void Show(CommonController cc, GameObject parent, TabEnum tab, int level, int exam)
	{
		CurrentLevel = level;
		CurrentExam = exam;
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewOnline"));
		go.transform.parent = parent.transform;
		ViewOnline view = go.GetComponent<ViewOnline>();
		UIEventListener.Get(view.btnLevel).onClick = btn => view.ShowTab(TabEnum.Level);
		UIEventListener.Get(view.btnExam).onClick = btn => view.ShowTab(TabEnum.Exam);
		UIEventListener.Get(view.btnWealth).onClick = btn => view.ShowTab(TabEnum.Wealth);
		UIEventListener.Get(view.btnBack).onClick = btn => view.Hide(true);
		view.ShowTab(tab);
	}

	void ShowTab(TabEnum tab)
	{
		raceProvider.gameObject.SetActive(tab != TabEnum.Wealth);
		wealthProvider.gameObject.SetActive(tab == TabEnum.Wealth);
		if (tab == TabEnum.Wealth)
		{
			wealthProvider.Load(null);
		}
		else
		{
			raceProvider.levelId = tab == TabEnum.Level ? CurrentLevel : CurrentExam;
			raceProvider.Load(null);
		}
	}
}
