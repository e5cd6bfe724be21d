using UnityEngine;

/// <summary>
/// Opens the pages of the common scene: 0 the normal levels, 1 the garage, 2 the exam levels, 3 the award rank.
/// The page is kept here and read by CommonController when the scene has loaded.
/// </summary>
public static class SceneConstant
{
	public static bool isAwardRank;
	internal static int scene;

	/// <summary>
	/// The controller of the common scene, on its "UIRoot" object; null in every other scene.
	/// </summary>
	public static CommonController CommonController
	{
		get
		{
			GameObject root = GameObject.FindGameObjectWithTag("UIRoot");
			return null == root ? null : root.GetComponent<CommonController>();
		}
	}

	/// <summary>
	/// Replaces the controller's view with a page of the common scene; page 3 with arg 1 is the car choice of an
	/// award race, which starts at once with the fitting car that
	/// the caller chose, against the match's opponents.
	/// </summary>
	public static void ReplaceScene(AbstractController controller, int scene, int arg)
	{
		controller.Remove();
		isAwardRank = (scene == 3 && arg == 1);
		if (!isAwardRank)
		{
			ShowCommonScene(scene);
			return;
		}
		VehicleInfo hero = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
		LevelInfoMatch level = new LevelInfoMatch(LevelInfoData.datas[AwardRankManager.CurrentEntity.levelId.Value]);
		RaceConfig config = RaceConfig.GetLevelConfig(level, hero, AwardRankManager.CurrentAIInfo, AwardRankManager.CurrentEntity);
		RaceGhostManager.StartNornalLevel(config, hero, config.GetAICount() + 1, false);
	}

	public static void ShowCommonScene(int scene)
	{
		SceneConstant.scene = scene;
		Application.LoadLevel("CommonScene");
	}
}
