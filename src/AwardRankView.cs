using System.Collections;
using UnityEngine;

/// <summary>
/// The award-rank screen: one match card at a time (name, dates, fee, top prize, page) and a start
/// button shown while the match can be joined or its prize claimed. AwardRankController sets the
/// delegates of its buttons.
/// </summary>
public class AwardRankView : AbstractView
{
	public static bool FromAwardRank;

	public GameObject panMain;
	public NewTitleBarInfoWidget titleBar;
	public AudioClip soundContinue;
	public CommonController commonController;
	public bool IsMoveable;

	public GameObject btnPrev;
	public GameObject btnNext;
	public GameObject btnStart;
	public GameObject btnRank;
	public GameObject btnBack;
	public GameObject waiting;
	public UILabel labelName;
	public UILabel labelTime;
	public UILabel labelCost;
	public UILabel labelAward;
	public UILabel labelPage;
	public UILabel labelWaiting;

	public UIEventListener.VoidDelegate delBack;
	public UIEventListener.VoidDelegate delSelectNext;
	public UIEventListener.VoidDelegate delSelectPrev;
	public UIEventListener.VoidDelegate delShowRank;
	public UIEventListener.VoidDelegate delStart;

	void Awake()
	{
		// The controller sets the delegates after this runs, so each button calls through them.
		UIEventListener.Get(btnPrev).onClick = SelectPrev;
		UIEventListener.Get(btnNext).onClick = SelectNext;
		UIEventListener.Get(btnStart).onClick = StartMatch;
		UIEventListener.Get(btnRank).onClick = ShowRank;
		UIEventListener.Get(btnBack).onClick = Back;
	}

	void SelectPrev(GameObject go)
	{
		delSelectPrev(go);
	}

	void SelectNext(GameObject go)
	{
		delSelectNext(go);
	}

	void StartMatch(GameObject go)
	{
		delStart(go);
	}

	void ShowRank(GameObject go)
	{
		delShowRank(go);
	}

	void Back(GameObject go)
	{
		delBack(go);
	}

	/// <summary>
	/// Loads the match list (AwardRankManager) and shows the first fitting match.
	/// </summary>
	public IEnumerator Init()
	{
		IsMoveable = false;
		// Until the list loads, there is no match to start or rank.
		AwardRankManager.IsLoaded = false;
		RefershAllStartButtonState();
		SetWatting(true, i18n.GetString(27) + "...");
		AwardRankManager.Instance.GetAwardRank(OnAwardRankLoaded);
		yield break;
	}

	void OnAwardRankLoaded(object request, object response, int error)
	{
		SetWatting(false, string.Empty);
		if (error != Constant.ERROR_OK)
		{
			OnlineController.Instance.ShowErrorMessage(error, gameObject, Retry);
			return;
		}
		AwardRankManager.Instance.CurrentItem = AwardRankManager.Instance.GetFitFirstIndex();
		RefershAllStartButtonState();
		IsMoveable = true;
	}

	void Retry(GameObject go)
	{
		StartCoroutine(Init());
	}

	public void RefershAllStartButtonState()
	{
		EntityAwardRank entity = AwardRankManager.IsLoaded ? AwardRankManager.Instance.GetCurrentEntity() : null;
		btnStart.SetActive(entity != null && (entity.state == 1 || (entity.state == 3 && entity.isUserHasAward()
			&& !(bool)entity.GetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo))));
		btnRank.SetActive(entity != null);
		if (entity != null)
		{
			labelName.text = entity.matchName;
			labelTime.text = entity.startTime + " - " + entity.endTime;
			labelCost.text = entity.isMatchFree() ? "0" : entity.costValue.ToString();
			labelAward.text = entity.GetHightestAward();
			labelPage.text = (AwardRankManager.Instance.CurrentItem + 1) + "/" + AwardRankManager.Instance.GetEntityAwardRankNum();
		}
	}

	/// <summary>
	/// Shows the page that the manager moved to; direction -1 is the next page, 1 the previous.
	/// </summary>
	public void StartUpdatePageIndex(int direction, int? distance)
	{
		RefershAllStartButtonState();
	}

	public void SetNeededController(AbstractController controller, CommonController commonController)
	{
		this.commonController = commonController;
		NewTitleBarInfoWidget.Create(panMain, controller, commonController);
		titleBar = panMain.GetComponentInChildren<NewTitleBarInfoWidget>();
	}

	public void SetWatting(bool waiting, string msg)
	{
		this.waiting.SetActive(waiting);
		labelWaiting.text = msg;
	}

	public void MoveOut()
	{
		IsMoveable = false;
		panMain.SetActive(false);
	}

	public void Resume()
	{
		panMain.SetActive(true);
	}
}
