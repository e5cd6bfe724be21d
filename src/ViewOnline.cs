/*
 * Three tabs share two providers: the level and exam tabs both use the race provider with a
 * different level id, the wealth tab its own. Show stores both ids in statics, wires the buttons
 * and opens the given tab; every tab switch reloads from the page the server picks.
 */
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
	/// <summary>
	/// Before any Show, the exam tab points at the exam chapter's first level.
	/// </summary>
	public static int CurrentExam = LevelInfoManager.GetExamChapter().LevelInfos[0].Id;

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
		UIEventListener.Get(view.btnLevel).onClick = view.ShowLevel;
		UIEventListener.Get(view.btnExam).onClick = view.ShowExam;
		UIEventListener.Get(view.btnWealth).onClick = view.ShowWealth;
		UIEventListener.Get(view.btnBack).onClick = view.Back;
		view.ShowTab(tab);
	}

	void ShowLevel(GameObject go)
	{
		ShowTab(TabEnum.Level);
	}

	void ShowExam(GameObject go)
	{
		ShowTab(TabEnum.Exam);
	}

	void ShowWealth(GameObject go)
	{
		ShowTab(TabEnum.Wealth);
	}

	void Back(GameObject go)
	{
		Hide(true);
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
			// Set before Load, so the request asks for this tab's table.
			raceProvider.levelId = tab == TabEnum.Level ? CurrentLevel : CurrentExam;
			raceProvider.Load(null);
		}
	}
}
