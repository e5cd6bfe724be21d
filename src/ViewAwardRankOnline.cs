/*
 * Opens the ranking under a parent, titled with the match name, and loads the page the server
 * picks. A row click stores the row index and asks the online controller for that replay file; on
 * success a hero car is built from the row's user and car and a replay starts on the current award
 * entity's level.
 */
using UnityEngine;

/// <summary>
/// The ranking of one award-rank match over the award-rank screen (MatchDataProvider); a row's
/// replay button downloads that replay into Playback.Filepath.
/// </summary>
public class ViewAwardRankOnline : AbstractView
{
	public MatchDataProvider provider;
	public UILabel labelTitle;
	public UILabel labelWaiting;
	public GameObject btnBack;

	AbstractController controller;
	UIEventListener.BoolDelegate back;
	int replayIndex;

	public static ViewAwardRankOnline Show(AbstractController controller, GameObject parent, int currentItem, UIEventListener.BoolDelegate back)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewAwardRankOnline"));
		go.transform.parent = parent.transform;
		ViewAwardRankOnline view = go.GetComponent<ViewAwardRankOnline>();
		view.controller = controller;
		view.back = back;
		view.labelTitle.text = AwardRankManager.Instance.GetEntityAwardRank(currentItem).matchName;
		// Row clicks arrive as indexes into the current response's rank list.
		view.provider.delRowClick = view.DownloadReplay;
		UIEventListener.Get(view.btnBack).onClick = view.Back;
		view.provider.Load(null);
		return view;
	}

	public void ShowWaiting(bool show, string msg)
	{
		provider.waiting.SetActive(show);
		labelWaiting.text = msg;
	}

	void DownloadReplay(int index)
	{
		// Kept so the download callback reads the same row.
		replayIndex = index;
		EntityAwardRankItem item = provider.GetResponse().rankList[index];
		OnlineController.Instance.GetReplayFile(item.replayFile, item.replaySize.Value, OnReplayLoaded);
	}

	/// <summary>
	/// A downloaded replay is played on its match's track with the car it was driven with.
	/// </summary>
	void OnReplayLoaded(object request, object response, int error)
	{
		// The waiting object is hidden on every outcome.
		provider.waiting.SetActive(false);
		if (error != Constant.ERROR_OK)
		{
			OnlineController.Instance.ShowErrorMessage(error, controller.gameObject);
			return;
		}
		EntityAwardRankItem item = provider.GetResponse().rankList[replayIndex];
		VehicleInfo hero = new VehicleInfo(true, item.userName, GameSettings.HeroHead, CarInfoManager.GetCarInfoByGID(item.carId.Value));
		LevelInfoMatch level = new LevelInfoMatch(LevelInfoData.datas[AwardRankManager.CurrentEntity.levelId.Value]);
		RaceGhostManager.StartReplay(RaceConfig.GetLevelConfig(level, hero), hero);
	}

	void Back(GameObject go)
	{
		Hide(true);
		back(go, false);
	}
}
