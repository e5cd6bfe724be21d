using UnityEngine;

/// <summary>
/// Controller of the common scene. It shows the page that SceneConstant.ShowCommonScene asked for: the level tiles
/// of the current normal chapter (0) or exam level (2) under the title bar, the garage (1: the title bar and the
/// view car only) or the award rank view (3). Back returns to the main scene.
/// </summary>
public class CommonController : AbstractController
{
	private LevelView levelView;

	void Awake()
	{
		levelView = GetComponent<LevelView>();
		levelView.btnNextPage.SetDelegate(NextPage);
		levelView.btnPreviousPage.SetDelegate(PreviousPage);
	}

	void Start()
	{
		if (SceneConstant.scene == 3)
		{
			// The award rank view has its own title bar and handles the back key itself.
			levelView.HidePanMain();
			AwardRankController.Create(this);
			return;
		}
		PushView(this);
		NewTitleBarInfoWidget.Create(gameObject, this, this);
		GetComponentInChildren<NewTitleBarInfoWidget>().btnBack.SetDelegate(Back);
		if (SceneConstant.scene == 1)
		{
			levelView.HidePanMain();
			EnableView();
		}
		else
		{
			HideCarView();
			ShowLevels();
		}
	}

	public override void Back(GameObject button)
	{
		Application.LoadLevel("MainScene");
	}

	/// <summary>
	/// Shows the view car (the garage's car), which the main menu created and keeps across scenes.
	/// </summary>
	public void EnableView()
	{
		if (null != CarFacotry.viewCar)
		{
			CarFacotry.viewCar.SetActive(true);
		}
	}

	public void DisableView()
	{
		if (null != CarFacotry.viewCar)
		{
			CarFacotry.viewCar.SetActive(false);
		}
	}

	public void HideCarView()
	{
		DisableView();
	}

	/// <summary>
	/// A normal page holds the six levels of chapter IndexLevelPage; an exam page holds exam level IndexExamPage.
	/// </summary>
	private void ShowLevels()
	{
		foreach (NewItemLevelWidget old in levelView.containerLevels.GetComponentsInChildren<NewItemLevelWidget>())
		{
			Destroy(old.gameObject);
		}
		ChapterInfo chapter;
		if (SceneConstant.scene == 2)
		{
			chapter = LevelInfoManager.GetExamChapter();
			NewItemLevelWidget.Create(levelView.containerLevels, 0, this, this, chapter.LevelInfos[GameSettings.IndexExamPage], StartLevel);
		}
		else
		{
			chapter = LevelInfoManager.GetChapterInfoById(GameSettings.IndexLevelPage);
			for (int i = 0; i < chapter.LevelInfos.Count; i++)
			{
				NewItemLevelWidget.Create(levelView.containerLevels, i, this, this, chapter.LevelInfos[i], StartLevel);
			}
		}
		levelView.labelChapter.text = chapter.NameString;
	}

	private void NextPage(GameObject button)
	{
		if (levelView.IsMoveable)
		{
			if (SceneConstant.scene == 2)
				GameSettings.AddIndexExamPage();
			else
				GameSettings.AddIndexLevelPage();
			ShowLevels();
		}
	}

	private void PreviousPage(GameObject button)
	{
		if (levelView.IsMoveable)
		{
			if (SceneConstant.scene == 2)
				GameSettings.SubIndexExamPage();
			else
				GameSettings.SubIndexLevelPage();
			ShowLevels();
		}
	}

	/// <summary>
	/// A tile's callback: the tile has selected its level; the race starts with the current car.
	/// </summary>
	private void StartLevel(GameObject button)
	{
		SceneConstant.isAwardRank = false;
		LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
		VehicleInfo heroInfo = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
		RaceConfig config = RaceConfig.GetLevelConfig(levelInfo, heroInfo);
		RaceGhostManager.StartNornalLevel(config, heroInfo, config.GetAICount() + 1, false);
	}
}
