using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
	// Starts a level by a tap on its tile on the first page of levels (opened for the test) and runs the frames
	// that load the track; guide levels skip their tutorial unless asked.
	internal static RaceManager StartLevel(int id, bool tutorial = false)
	{
		Harness.ToMenu();
		RaceConst.GuideFinished_LEVEL_11 = !tutorial;
		LevelInfoManager.UnlockLevel(id);
		Harness.Click("btnOffline");
		Harness.Frames(5);
		Harness.Tap(Engine.Objects.Where(g => g.name == "NewItemLevel(Clone)").ElementAt(id).transform);
		Harness.Frames(2);
		return RaceManager.instance;
	}

	// A level tile starts its level: the track loads with the hero and the level's opponents, counts down
	// 3-2-1-GO, then races.
	[Fact]
	public void LevelTileStartsCountdownThenRace()
	{
		RaceManager rm = StartLevel(0);
		Assert.Equal("Track01", Application.loadedLevelName);
		UISprite light = rm.raceUI.readyGo.sprite;
		Assert.Equal(AIInfoManager.GetAIInfosByLevelId(0).Length + 1, rm.cars.Length);
		Assert.IsType<DriverScreen>(rm.hero.carDriver);
		Assert.All(rm.cars.Skip(1), c => Assert.IsType<DriverAuto>(c.carDriver));
		// The opponents drive their own top speeds and nitro stocks (the level's table, in reverse).
		Assert.Equal(new[] { 160f, 155f, 150f }, rm.cars.Skip(1).Select(c => c.register.vehicle.engineData.topSpeed));
		Assert.Equal(new[] { 1, 1, 1 }, rm.cars.Skip(1).Select(c => c.stockNitro.count));
		Assert.Equal(RaceStatus.Ready, rm.Status);
		Assert.Equal("light_3", light.spriteName);
		Harness.Frames(100);
		Assert.Equal("light_1", light.spriteName);
		Assert.Equal(3, rm.nitroPointManager.GetEatTimes().Length);
		Harness.Frames(60);
		Assert.Equal(RaceStatus.Racing, rm.Status);
		Assert.Equal("ico_light_go", light.spriteName);
		Assert.True(light.gameObject.activeSelf);
		float distance = rm.hero.wayKnow.passDistance;
		Harness.Frames(60);
		Assert.True(rm.hero.wayKnow.passDistance > distance);
		Assert.False(light.gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	// The result shows the hero's place; retry (after the ad stand-in) gives the hero back its driver and
	// runs the same race again; the replay saved at the finish plays back on the ghost frame by frame.
	[Fact]
	public void FinishShowsResultAndReplayPlaysIt()
	{
		RaceManager rm = StartLevel(5);
		Harness.Until(() => Harness.Find<NewResultView>() != null);
		NewResultView result = Harness.Find<NewResultView>();
		Assert.Equal((rm.hero.standing + 1).ToString(), result.labelStanding.text);
		string racers = result.labelRacers.text;
		Harness.Frames(1);
		Harness.Click("btnRetry");
		Harness.Frames(1);
		Assert.Null(Harness.Find<NewResultView>());
		Assert.Equal(RaceStatus.Ready, rm.Status);
		Assert.IsType<DriverScreen>(rm.hero.carDriver);
		Harness.Until(() => Harness.Find<NewResultView>() != null);
		Assert.Equal(racers, Harness.Find<NewResultView>().labelRacers.text);
		string[] replay = File.ReadAllLines(Playback.Filepath);
		Assert.Equal(rm.hero.timeRecords[0], float.Parse(replay[0].Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture));

		RaceGhostManager.StartReplay(RaceManager.levelConfig, RaceGhostManager.hero);
		Harness.Frames(2);
		rm = RaceManager.instance;
		WMCar_Ghost ghost = Assert.IsType<WMCar_Ghost>(rm.hero);
		Harness.Until(() => rm.Status == RaceStatus.Racing, 200);
		Harness.Frames(100);
		string[] frame = replay[100].Split(' ');
		Assert.Equal(float.Parse(frame[3], System.Globalization.CultureInfo.InvariantCulture), ghost.carTransform.position.z, 3);
		Harness.Until(() => Application.loadedLevelName == "CommonScene");
		Assert.Empty(Engine.Errors);
	}

	// In a knockout race each lap the leader completes puts the last racer out of the race and the minimap;
	// a restart puts every racer back in the race on its own grid place.
	[Fact]
	public void KnockoutPutsTheLastOut()
	{
		RaceManager rm = StartLevel(4);
		WMCar[] grid = rm.cars.ToArray();
		int count = rm.cars.Length;
		Harness.Until(() => rm.PlayerCount < count);
		WMCar kicked = rm.cars[count - 1];
		Assert.True(kicked.isRaceFinished);
		Assert.Equal(count - 1, kicked.standing);
		Assert.False(kicked.mapIndicator.gameObject.activeSelf);
		Harness.Frames(1);
		Harness.Click("btnRetry");
		Assert.Equal(grid, rm.cars);
		Assert.Equal(count, rm.PlayerCount);
		Assert.Empty(Engine.Errors);
	}

	// Pause stops the race, resume goes on, restart puts every car back and counts down again, the music
	// switch is saved, quit goes back to the levels.
	[Fact]
	public void PauseResumeRestartQuit()
	{
		RaceManager rm = StartLevel(3);
		Assert.True(rm.raceway.sectionMgr.racingReverse);
		Harness.Frames(200);
		Harness.Click("btnPause");
		Harness.Frames(1);
		Assert.Equal(RaceStatus.Paused, rm.Status);
		Vector3 position = rm.hero.carTransform.position;
		Harness.Frames(20);
		Assert.Equal(position, rm.hero.carTransform.position);
		Harness.Click("widgetMusicOn");
		Assert.Equal(0, GameSettings.MusicSwitch);
		Harness.Click("btnResume");
		Harness.Frames(20);
		Assert.Equal(RaceStatus.Racing, rm.Status);
		Assert.Null(Engine.Find("NewViewPause(Clone)"));
		Assert.NotEqual(position, rm.hero.carTransform.position);
		Harness.Click("btnPause");
		Harness.Frames(1);
		Harness.Click("btnRestart");
		Assert.Equal(RaceStatus.Ready, rm.Status);
		Assert.Equal(0f, rm.hero.totalTime);
		Assert.True(rm.hero.wayKnow.passDistance < 0f);
		Harness.Click("btnPause");
		Harness.Frames(1);
		Harness.Click("btnQuit");
		Harness.Frames(1);
		Assert.Equal("CommonScene", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	// With no N2O left the nitro button opens the N2O quick shop, which pauses the race until it is closed.
	[Fact]
	public void NoNitroLeftOpensTheQuickShop()
	{
		RaceManager rm = StartLevel(3);
		GameSettings.CountN2O = 0;
		Harness.Click("btnPause");
		Harness.Frames(1);
		Harness.Click("btnRestart");
		Harness.Frames(420);
		Harness.Click("btnNitro");
		Harness.Frames(1);
		Assert.Equal(RaceStatus.Paused, rm.Status);
		Assert.NotNull(Engine.Find("ViewN2OPause(Clone)"));
		Harness.Click("btnResume");
		Harness.Frames(1);
		Assert.Equal(RaceStatus.Racing, rm.Status);
		Assert.Null(Engine.Find("ViewN2OPause(Clone)"));
		Assert.Empty(Engine.Errors);
	}

	// The guide level's steps suspend the race and highlight their button; a press goes on; the level's
	// guide flag is saved after the last step.
	[Fact]
	public void TutorialStepsWaitForTheirButton()
	{
		RaceManager rm = StartLevel(0, true);
		foreach (KeyCode key in new[] { KeyCode.A, KeyCode.D })
		{
			Harness.Until(() => rm.Status == RaceStatus.Paused, 2000);
			Assert.NotNull(Engine.Find("effectButtonSelected(Clone)"));
			Harness.Frames(10);
			Assert.Equal(RaceStatus.Paused, rm.Status);
			Player.Program.Key(key);
			Assert.Equal(RaceStatus.Racing, rm.Status);
		}
		Assert.True(RaceConst.GuideFinished_LEVEL_11);
		Assert.Empty(Engine.Errors);
	}

	// The result of a race, judged by NewResultController as the race manager hands it over.
	static NewResultView Result(int level, int standing, float time, int finishedStatus = 0)
	{
		Harness.ToMenu();
		return Judge(level, standing, time, finishedStatus);
	}

	internal static NewResultView Judge(int level, int standing, float time, int finishedStatus = 0, bool awardRank = false)
	{
		SceneConstant.isAwardRank = awardRank;
		LevelInfoManager.SetSelectedLevelInfo(level);
		RaceRegister hero = new RaceRegister();
		hero.vehicle = new VehicleInfo(true, "", "", CarInfoManager.GetCurrentCarInfo());
		hero.standing = standing;
		hero.totalTime = time;
		hero.finishedStatus = finishedStatus;
		return NewResultController.Create(new[] { hero }).GetComponent<NewResultView>();
	}

	[Theory]
	[InlineData(3, 1, 50f, 0, "PASS", "2")]	// rank race: top three pass, 3 medals less the place
	[InlineData(3, 3, 50f, 0, "FAIL", "0")]
	[InlineData(2, 3, 70f, 0, "PASS", "2")]	// time attack: medals by the star times, any place
	[InlineData(2, 0, 50f, 1, "FAIL", "0")]	// time attack over its limit
	[InlineData(4, 1, 50f, 0, "PASS", "2")]	// kick-out race: the first two pass
	[InlineData(4, 0, 50f, 2, "FAIL", "0")]	// kicked out
	[InlineData(12, 1, 50f, 0, "FAIL", "0")]	// exam: only the winner passes
	[InlineData(12, 0, 50f, 0, "PASS", "0")]	// exam: no medals
	public void ResultRules(int level, int standing, float time, int finishedStatus, string result, string medals)
	{
		NewResultView view = Result(level, standing, time, finishedStatus);
		Assert.Equal(result, view.labelResult.text);
		Assert.Equal(medals, view.labelMedal.text);
		Assert.Equal(result == "PASS" && level != 12, view.widgetUnlock.activeSelf);
		Assert.Equal(result == "PASS" ? time : 0f, LevelInfoManager.GetSelectedLevelInfo().RecordTime);
		Assert.Equal(result == "PASS", GameSettings.MaxRaceLevelPassed == LevelInfoManager.GetSelectedLevelInfo().GID);
	}

	[Fact]
	public void RecordSavedOnlyWhenBetter()
	{
		Result(3, 0, 50f);
		Judge(3, 0, 60f);
		Assert.Equal(50f, LevelInfoManager.GetSelectedLevelInfo().RecordTime);
		Judge(3, 2, 40f);
		Assert.Equal(40f, LevelInfoManager.GetSelectedLevelInfo().RecordTime);
	}

	// An award-rank race judges only a new record: nothing is saved and no level counts as passed.
	[Fact]
	public void AwardRankJudgesOnlyANewRecord()
	{
		Harness.ToMenu();
		AwardRankManager.CurrentEntity = new EntityAwardRank();
		int passed = GameSettings.MaxRaceLevelPassed;
		Assert.Equal("PASS", Judge(3, 5, 50f, 0, true).labelResult.text);
		Assert.Equal(0f, LevelInfoManager.GetSelectedLevelInfo().RecordTime);
		Assert.Equal(passed, GameSettings.MaxRaceLevelPassed);
	}

	// Every sixth level asks for a rating; coming back over 10 s after rating pays the reward, once.
	[Fact]
	public void RateRewardPaidOnce()
	{
		Result(5, 0, 50f);
		Harness.Frames(2);
		Harness.Click("btnConfirm");
		int coins = GameSettings.CountCoin;
		GameObject result = Engine.Find("NewViewResult(Clone)");
		for (int i = 0; i < 2; i++)
		{
			result.transform.SendMessage("OnApplicationPause", true, SendMessageOptions.DontRequireReceiver);
			Harness.Frames(600);
			result.transform.SendMessage("OnApplicationPause", false, SendMessageOptions.DontRequireReceiver);
		}
		Assert.Equal(coins + 10000, GameSettings.CountCoin);
		Assert.Equal(1, GameSettings.IsRated);
	}

	// The back key on the result screen goes back to the levels; its next-level button, shown once the next level is
	// unlocked, races the next level.
	[Fact]
	public void BackKeyOnResultReturnsToLevels()
	{
		Assert.False(Result(3, 3, 50f).btnNextLevel.activeSelf);
		Harness.Frames(2);
		Player.Program.Key(KeyCode.Escape);
		Harness.Frames(2);
		Assert.Equal("CommonScene", Application.loadedLevelName);
		Judge(3, 0, 50f);
		Harness.Frames(2);
		Harness.Click("btnNextLevel");
		Harness.Frames(2);
		Assert.Equal(4, LevelInfoManager.GetSelectedLevelInfo().Id);
		Assert.Equal("Track01", Application.loadedLevelName);
	}
}
