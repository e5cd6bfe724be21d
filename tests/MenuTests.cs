// The boot and the menus, through the player's start, scenes, views and taps.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests
{
	static string Label(string button) { return Engine.Find(button).GetComponent<LabelButtonWidget>().label.text; }
	static string Toast() { return Harness.Find<ToastWidget>()?.label.text; }

	static T Make<T>(string name, Component parent = null) where T : Component
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		return g.AddComponent<T>();
	}

	[Fact]
	public void LogoLoadsTheTestSceneAfterFiveSeconds()
	{
		Harness.Start("LogoScene");
		Harness.Frames(245);
		Assert.Equal("LogoScene", Application.loadedLevelName);
		Harness.Frames(10);
		Assert.Equal("TestScene", Application.loadedLevelName);
		Assert.Empty(Engine.Objects);
	}

	[Fact]
	public void WelcomeLabelsSetsRatiosAndGoesToPreload()
	{
		Harness.Start("WelcomeScene");
		Assert.Equal(i18n.GetString(44), Harness.Text("labelComp"));
		Assert.True(Engine.Find("sound").GetComponent<AudioSource>().enabled);
		Screen.width = 2400;
		Harness.Frames(1);
		Assert.Equal(1f, Constant.ratioWidth);
		Assert.Equal(0.8f, Constant.ratioHeight, 4);
		Assert.Equal(Constant.ratioHeight, Constant.ratioChanged);
		Assert.Equal("PreloadScene", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
		// A saved sound switch of 0 mutes the welcome sound.
		PlayerPrefs.SetInt("sound_switch", 0);
		Engine.LoadScene("WelcomeScene");
		Assert.False(Engine.Find("sound").GetComponent<AudioSource>().enabled);
		// A Chinese device gets the Chinese texts.
		Application.systemLanguage = SystemLanguage.Chinese;
		i18n.CurrentLanguage = -1;
		Engine.LoadScene("WelcomeScene");
		Assert.Equal(StringData.data[(int)i18n.LanguageEnum.Chinese, 44], Harness.Text("labelComp"));
	}

	[Fact]
	public void PreloadLoadsDataAndOpensTheMenu()
	{
		Harness.Start("PreloadScene");
		UILabel progress = Engine.Find("labelProgress").GetComponent<UILabel>();
		Harness.Frames(1);
		Assert.Equal("0%", progress.text);
		Assert.True(GameSettings.isLoaded);
		Assert.False(string.IsNullOrEmpty(PlayerPrefs.GetString("first_launch_time", null)));
		Harness.Frames(2);
		Assert.Equal("MainScene", Application.loadedLevelName);
		Assert.NotNull(OnlineController.Instance);
		Assert.NotNull(GameObject.FindGameObjectWithTag("SoundBackground"));
	}

	[Fact]
	public void MainMenuLabelsButtonsAndCreatesTheViewCar()
	{
		MainView view = Harness.ToMenu();
		foreach (var (button, id) in new[] { ("btnAbout", 238), ("btnSetting", 255), ("btnOffline", 63), ("btnExam", 65), ("btnGarage", 66), ("btnGiftFirst", 507) })
			Assert.Equal(i18n.GetString(id), Label(button));
		Assert.Equal("0", Label("btnArchive"));
		Assert.Equal(ArchiveInfoData.datas[0].Icon, view.btnArchive.imgFG.spriteName);
		Assert.Equal(GameSettings.HeroName, Label("btnUserInfo"));
		Assert.Equal("Avatar_0", view.btnUserInfo.imgFG.spriteName);
		// The desktop has no more-games page and no video; the view car waits out of sight.
		Assert.Null(Engine.Find("btnMoreGame"));
		Assert.Null(Engine.Find("btnOnline"));
		Assert.NotNull(Engine.Find(CarInfoManager.GetCurrentCarInfo().Alias + "(Clone)"));
		Assert.Null(Harness.Find<SignInController>());
		// Any tilt turns the gravity sensor on.
		GameSettings.GravitySensorEnable = false;
		Harness.Frames(1);
		Assert.False(GameSettings.GravitySensorEnable);
		Input.acceleration = new Vector3(0f, 0f, -1f);
		Harness.Frames(1);
		Assert.True(GameSettings.GravitySensorEnable);
	}

	[Fact]
	public void SignInPaysOncePerDayAndContinuesTheRun()
	{
		Harness.ToMenu(GameSettings.ZERO_TIME);
		int coins = GameSettings.CountCoin, left = GameSettings.LoginDayCount;
		Assert.Equal("1", Harness.Text("labelDay"));
		Assert.Equal("200", Harness.Text("labelReward"));
		Harness.Click("btnConfirm");
		Harness.Frames(1);
		Assert.Null(Harness.Find<SignInController>());
		Assert.Equal(coins + 200, GameSettings.CountCoin);
		Assert.Equal(left - 1, PlayerPrefs.GetInt("login_day_count"));
		Assert.Equal(DateTime.Now.Date, DateTime.Parse(PlayerPrefs.GetString("signin_date_time")).Date);
		Player.Program.Run(new StringReader("focus\nfocus\n"), TextWriter.Null);
		Assert.Null(Harness.Find<SignInController>());
		// The day after the last sign-in continues the run: day 4 pays 800.
		Harness.ToMenu(DateTime.Now.Date.AddDays(-1).ToString(), 3);
		Assert.Equal("4", Harness.Text("labelDay"));
		Assert.Equal("800", Harness.Text("labelReward"));
		Harness.Click("btnConfirm");
		Assert.Equal(4, GameSettings.CountSigninContinue);
	}

	// The video offer pays 300 coins only for a finished video; the desktop's video fails unless the test says.
	[Fact]
	public void VideoOfferPaysOnlyForAFinishedVideo()
	{
		Harness.ToMenu(language: 0);
		int coins = GameSettings.CountCoin;
		Harness.Click("btnOnline");
		Assert.Equal(string.Format(i18n.GetString(46), 300), Harness.Find<DialogController>().labelMsg.text);
		Harness.Tap(Harness.Find<DialogController>().btnConfirm);
		Assert.Equal(coins, GameSettings.CountCoin);
		Assert.Null(Engine.Find("btnOnline")); // no video to offer any more
		Harness.ToMenu(language: 0);
		Harness.Click("btnOnline");
		DesktopPlatform.VideoResult = ShowResult.Finished;
		Harness.Tap(Harness.Find<DialogController>().btnConfirm);
		Assert.Equal(coins + 300, GameSettings.CountCoin);
	}

	[Fact]
	public void AboutShowsTextsCopiesWithAToastAndGoesBack()
	{
		Harness.ToMenu(language: 0);
		Harness.Click("btnAbout");
		Harness.Frames(1);
		Assert.Equal(i18n.GetString(241) + PlatformUtil.GetVersionName(), Harness.Text("labelVer"));
		Assert.Equal(string.Format(i18n.GetString(244), i18n.GetString(245)), Harness.Text("labelAnoncement"));
		Harness.Click("btnCopyQQ");
		Assert.Equal(i18n.GetString(249), DesktopPlatform.Clipboard);
		Harness.Frames(1);
		Assert.Equal(i18n.GetString(252), Toast());
		Harness.Frames(100);
		Assert.Null(Toast());
		Harness.Click("btnBack");
		Harness.Frames(1);
		Assert.Null(Harness.Find<NewAboutView>());
	}

	[Fact]
	public void HelpAndServiceShowTextsCopyAndCloseAfterTheirAnimation()
	{
		Harness.ToMenu();
		Harness.Click("btnHelp");
		Harness.Frames(1);
		HelpView help = Harness.Find<HelpView>();
		Assert.StartsWith(i18n.GetString(HelpInfoData.datas[0].TxtQuestionId) + "\n" + i18n.GetString(HelpInfoData.datas[0].TxtAnswerId), help.labelHint.text);
		Harness.Tap(help.btnClose);
		Harness.Frames(15);
		Assert.Null(Harness.Find<HelpView>());
		// Closing runs the help's handler once.
		int back = 0;
		HelpController.Create(go => back++);
		Harness.Frames(1);
		Harness.Tap(Harness.Find<HelpView>().btnClose);
		Harness.Frames(15);
		Assert.Equal(1, back);

		back = 0;
		NewHelpController service = (NewHelpController)NewHelpController.Create(go => back++);
		Harness.Frames(1);
		NewHelpView view = service.GetComponent<NewHelpView>();
		Assert.Equal(i18n.GetString(67), view.labelTitle.text);
		Harness.Tap(view.btnCopyQQGroup);
		Assert.Equal(i18n.GetString(251), DesktopPlatform.Clipboard);
		Harness.Frames(1);
		Assert.Equal(i18n.GetString(252), Toast());
		// A restored product unlocks its car.
		Assert.True(CarInfoManager.GetCarInfoById(2).IsLocked);
		service.OnRestorePurchasesSuccess(PaymentSettings.PayPointInfo_APPSTORE[7]);
		Assert.False(CarInfoManager.GetCarInfoById(2).IsLocked);
		Harness.Tap(view.btnConfirm);
		Harness.Frames(15);
		Assert.Equal(1, back);
		Assert.Null(Harness.Find<NewHelpView>());
	}

	[Fact]
	public void SettingsSwitchesSaveAndDriveTheMusic()
	{
		Harness.ToMenu();
		AudioSource music = GameObject.FindGameObjectWithTag("SoundBackground").audio;
		Harness.Click("btnSetting");
		Harness.Frames(1);
		NewSettingView view = Harness.Find<NewSettingView>();
		Harness.Tap(view.widgetMusicOn);
		Assert.Equal(0, PlayerPrefs.GetInt("music_switch"));
		Assert.False(music.isPlaying);
		Harness.Tap(view.widgetMusicOff);
		Assert.Equal(1, GameSettings.MusicSwitch);
		Assert.True(music.isPlaying);
		Harness.Tap(view.widgetSoundOn);
		Assert.Equal(0, PlayerPrefs.GetInt("sound_switch"));
		Assert.Equal(0f, NGUITools.soundVolume);
		// Control and view start at touch (1) and far (1); their switches turn them to tilt and near.
		Harness.Tap(view.widgetGravityOff);
		Harness.Tap(view.widgetFirstSightOff);
		Assert.Equal(0, PlayerPrefs.GetInt("control_way"));
		Assert.Equal(0, PlayerPrefs.GetInt("drive_view"));
		Assert.False(view.widgetFirstSightOff.gameObject.activeSelf);
		Harness.Tap(view.btnConfirm);
		Harness.Frames(5);
		Assert.NotNull(Harness.Find<NewSettingView>());
		Harness.Frames(10);
		Assert.Null(Harness.Find<NewSettingView>());
	}

	[Fact]
	public void DialogsShowTheirTextsCallTheirHandlersAndClose()
	{
		MainView main = Harness.ToMenu();
		MainController menu = main.GetComponent<MainController>();
		string calls = "";
		// An online error that cannot be retried is an alert: one button, depth 3, both ways run cancel.
		OnlineController.Instance.ShowErrorMessage((int)OnlineController.Error.COIN_LACK_ERROR, main.gameObject, go => calls += "r", go => calls += "c");
		DialogController alert = Harness.Find<DialogController>();
		Assert.Equal(3, alert.GetComponent<UIPanel>().depth);
		Assert.False(alert.btnCancel.gameObject.activeSelf);
		Harness.Tap(alert.btnConfirm);
		Harness.Frames(1);
		Assert.Equal("c", calls);
		Assert.Null(Harness.Find<DialogController>());
		// The input dialog saves the shown details and tells its handler (a prize claim, type 0, also uploads them).
		ComponentConstant.CreateInputDialog(null, main.gameObject, menu, "T", "M", "hero", "", "", false, true, true, true,
			1, (go, type, ok) => calls += type + ":" + ok).SetDepth(3);
		DialogController input = Harness.Find<DialogController>();
		Assert.Equal("M", input.labelMsg.text);
		Assert.False(input.labelName.gameObject.activeSelf);
		input.labelRealName.text = "Li Lei";
		input.labelPhone.text = "5550100";
		Harness.Tap(input.btnConfirm);
		Assert.Equal("c1:True", calls);
		Assert.Equal("Li Lei", PlayerPrefs.GetString("hero_real_name"));
		Assert.Equal("5550100", GameSettings.PhoneNumber);
		Harness.Frames(1);
		// The rate dialog, on the menu's views: the back key cancels it.
		ComponentConstant.CreateRateDialog(null, main.gameObject, menu, null, go => calls += "y", go => calls += "n");
		Assert.Equal(i18n.GetString(48), Harness.Find<DialogController>().labelTitle.text);
		Player.Program.Key(KeyCode.Escape);
		Assert.Equal("c1:Truen", calls);
		Assert.Null(Harness.Find<DialogController>());
		// The exit dialog: back opens it and cancels it; the quit button's confirm quits.
		Player.Program.Key(KeyCode.Escape);
		Assert.Equal(i18n.GetString(274), Harness.Find<DialogController>().labelMsg.text);
		Player.Program.Key(KeyCode.Escape);
		Assert.Null(Harness.Find<DialogController>());
		Assert.False(Engine.QuitRequested);
		Harness.Click("btnQuit");
		Harness.Frames(1);
		Harness.Tap(Harness.Find<DialogController>().btnConfirm);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void ArchiveDialogShowsRanksWealthPagesAndCloses()
	{
		Harness.ToMenu();
		Harness.Click("btnArchive");
		ArchiveDialogView view = Harness.Find<ArchiveDialogView>();
		Assert.Equal("[FFE400]" + ArchiveInfoData.datas[0].ArchiveName + "[-]", view.labelArchiveName[0].text);
		Assert.Equal(string.Format(i18n.GetString(283), 0, ArchiveInfoData.datas[1].SkillPoint), view.labelScore.text);
		Assert.Equal(string.Format(i18n.GetString(283), WealthManager.Wealth, WealthLevelData.datas[WealthManager.GetCurrentWealth().id + 1].wealthBegin), view.labelWealthScoreValue.text);
		Harness.Tap(view.btnNext);
		Harness.Tap(view.btnNext);
		Assert.Equal(ArchiveInfoData.datas[6].ArchiveName, view.labelArchiveName[0].text);
		Harness.Tap(view.btnNext);
		Assert.Equal(ArchiveInfoData.datas[9].ArchiveName, view.labelArchiveName[2].text);
		Harness.Tap(view.btnPrevious);
		Harness.Tap(view.btnIconRight);
		Assert.Equal(string.Format(i18n.GetString(275), ArchiveInfoData.datas[8].ArchiveName), view.labelArchivement.text);
		Harness.Tap(view.btnCloseArchivement);
		Harness.Frames(1);
		Assert.Null(Harness.Find<ArchiveDialogView>());
		// The archivement list: one item for every rank but the last, no bar at zero points.
		var list = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/View/ViewArchivement"));
		Harness.Frames(1);
		Assert.Equal(9, list.GetComponentsInChildren<ItemArchivementWidget>().Length);
		Assert.Equal(ArchiveInfoData.datas[8].ArchiveName, list.GetComponentsInChildren<ItemArchivementWidget>()[8].labelName.text);
		Assert.False(list.GetComponent<ArchivementView>().progressForeground.gameObject.activeSelf);
	}

	[Fact]
	public void AvatarDrawerOpensClosesAndRefreshesTheUserButton()
	{
		MainView view = Harness.ToMenu();
		UIAnchor anchor = view.drawerAvatar.GetComponent<UIAnchor>();
		Harness.Click("btnUserInfo");
		Harness.Frames(15);
		Assert.Equal(view.panelAvatar.positionOffSetIn, anchor.pixelOffset);
		Harness.Click("btnUserInfo");
		Harness.Frames(15);
		Assert.Equal(view.panelAvatar.positionOffSetOut, anchor.pixelOffset);
		Harness.Click("btnUserInfo");
		Harness.Frames(15);
		Harness.Tap(view.drawerAvatar.btnAvatars[2]);
		Assert.Equal(2, PlayerPrefs.GetInt("avatar_index"));
		Assert.Equal("Avatar_2", view.btnUserInfo.imgFG.spriteName);
		// Back closes the open drawer rather than asking to exit.
		Player.Program.Key(KeyCode.Escape);
		Harness.Frames(15);
		Assert.Equal(view.panelAvatar.positionOffSetOut, anchor.pixelOffset);
		Assert.Null(Harness.Find<DialogController>());
	}

	[Fact]
	public void TitleBarShopsBuyOnlyWhenPaidAndOpenTheArchive()
	{
		Harness.ToMenu();
		Harness.Click("btnOffline");
		Harness.Frames(2);
		NewTitleBarInfoWidget bar = Harness.Find<NewTitleBarInfoWidget>();
		ItemNewStoreGoodsWidget[] packs = bar.containerCoinShopItems.GetComponentsInChildren<ItemNewStoreGoodsWidget>();
		Assert.Equal(3, packs.Length);
		Assert.Equal(i18n.GetString(ShopInfoData.datas[0].GoodNameId), packs[0].labelName.text);
		Harness.Click("btnCoin");
		Harness.Frames(15);
		UIAnchor shop = bar.panelCoinShop.GetComponent<UIAnchor>();
		Assert.Equal(bar.panelCoinShop.positionOffSetIn, shop.pixelOffset);
		int coins = GameSettings.CountCoin;
		Harness.Tap(packs[0]);
		Assert.Equal(coins, GameSettings.CountCoin);
		DesktopPlatform.PaySucceeds = true;
		Harness.Tap(packs[0]);
		Assert.Equal(coins + ShopInfoData.datas[0].GoodAmountOrId, GameSettings.CountCoin);
		Assert.Equal(GameSettings.CountCoin.ToString(), bar.btnCoin.label.text);
		Harness.Frames(15);
		Assert.Equal(bar.panelCoinShop.positionOffSetOut, shop.pixelOffset);
		// The archive button opens the archive dialog; opening a shop closes it again.
		Harness.Click("btnArchivement");
		Assert.NotNull(Harness.Find<ArchiveDialogView>());
		Harness.Click("btnN2O");
		Harness.Frames(15);
		Assert.Null(Harness.Find<ArchiveDialogView>());
		Assert.Equal(bar.panelN2OShop.positionOffSetIn, bar.panelN2OShop.GetComponent<UIAnchor>().pixelOffset);
	}

	[Fact]
	public void CommonScenePagesLevelsStartsRacesAndOpensItsOtherPages()
	{
		Harness.ToMenu();
		Harness.Click("btnOffline");
		Harness.Frames(2);
		LevelView view = Harness.Find<LevelView>();
		Assert.Equal(LevelInfoManager.GetChapterInfoById(0).NameString, view.labelChapter.text);
		Assert.Equal(6, view.containerLevels.GetComponentsInChildren<NewItemLevelWidget>().Length);
		Harness.Tap(view.btnNextPage);
		Harness.Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("index_level_page"));
		Assert.Equal(LevelInfoManager.GetChapterInfoById(1).NameString, view.labelChapter.text);
		Assert.Equal(6, view.containerLevels.GetComponentsInChildren<NewItemLevelWidget>().Length);
		Harness.Tap(view.btnPreviousPage);
		Harness.Frames(1);
		// Only the unlocked first level answers; its tap starts that level's race with the current car.
		NewItemLevelWidget[] tiles = view.containerLevels.GetComponentsInChildren<NewItemLevelWidget>();
		Assert.False(tiles[0].imgLock.gameObject.activeSelf);
		Assert.True(tiles[1].imgLock.gameObject.activeSelf);
		Harness.Tap(tiles[0]);
		LevelInfo first = LevelInfoManager.GetChapterInfoById(0).LevelInfos[0];
		Assert.Equal(first, RaceGhostManager.currentLevelInfo);
		Assert.Equal(CarInfoManager.GetCurrentCarInfo(), RaceGhostManager.hero.carInfo);
		Assert.False(SceneConstant.isAwardRank);
		// The exam page shows one exam level; the garage page only the title bar; page 3 the award rank.
		SceneConstant.ShowCommonScene((int)SceneEnum.RacingSelecting);
		Harness.Frames(2);
		view = Harness.Find<LevelView>();
		Assert.Equal(LevelInfoManager.GetExamChapter().NameString, view.labelChapter.text);
		Assert.Single(view.containerLevels.GetComponentsInChildren<NewItemLevelWidget>());
		SceneConstant.ShowCommonScene(1);
		Harness.Frames(2);
		Assert.Null(Harness.Find<NewItemLevelWidget>());
		Assert.NotNull(Harness.Find<NewTitleBarInfoWidget>());
		Harness.Click("btnBack");
		Harness.Frames(1);
		Assert.Equal("MainScene", Application.loadedLevelName);
		SceneConstant.ShowCommonScene(3);
		Harness.Frames(2);
		Assert.NotNull(Harness.Find<AwardRankController>());
		Assert.False(Harness.Find<LevelView>().panMain.activeSelf);
	}

	[Fact]
	public void MarkButtonsAndKeysBehave()
	{
		Harness.Start("TestScene");
		// A mark button shows its corner number only above zero.
		MarkButtonWidget mark = Make<MarkButtonWidget>("mark");
		mark.markLabel = Make<ItemMarkCornerWidget>("markLabel", mark);
		mark.markLabel.label = Make<UILabel>("label", mark.markLabel);
		mark.SetMarkValue(3);
		Assert.Equal("3", mark.markLabel.label.text);
		mark.SetMarkValue(0);
		Assert.False(mark.markLabel.gameObject.activeSelf);
		// A key binding clicks its button: here a button that hides its target.
		UIButtonActivate hide = Make<UIButtonActivate>("hide");
		hide.target = new GameObject("target");
		hide.state = false;
		hide.gameObject.AddComponent<UIButtonKeyBinding>().keyCode = KeyCode.A;
		Harness.Frames(1);
		Player.Program.Key(KeyCode.A);
		Assert.False(hide.target.activeSelf);
	}

	[Fact]
	public void ProgressRotationAdaptersRefreshersAndAudioBehave()
	{
		Harness.ToMenu();
		ProgressContinuousWidget bar = Make<ProgressContinuousWidget>("bar");
		bar.labelValue = Make<UILabel>("value", bar);
		bar.slider = Make<UISlider>("slider", bar);
		bar.FullVal = 200f;
		bar.SetPercent(0.25f);
		Assert.Equal("50", bar.labelValue.text);
		Assert.Equal(0.25f, bar.slider.value);
		ProgressDisperseWidget steps = Make<ProgressDisperseWidget>("steps");
		steps.atlas = Make<UIAtlas>("atlas");
		steps.parentProgress = new GameObject("items");
		steps.labelValue = Make<UILabel>("value", steps);
		steps.imgForeground = "on";
		steps.ResetLayout(4, 10, 430, new[] { 3, 4, 19, 44 }, null);
		steps.SetValue(1);
		UISprite[] items = steps.parentProgress.GetComponentsInChildren<UISprite>();
		Assert.Equal(new[] { "on", "on", null, null }, items.Select(s => s.spriteName).ToArray());
		Assert.Equal(100, items[0].width);
		Assert.Equal(i18n.GetString(4), steps.labelValue.text);
		// Spinners turn with game time; the medal swings between its angles.
		Waiting wait = Make<Waiting>("wait");
		AutoRotation spin = Make<AutoRotation>("spin");
		spin.speed = 90f;
		ArchiveAnimation swing = Make<ArchiveAnimation>("swing");
		swing.minAng = -10f;
		swing.maxAng = 10f;
		swing.accele = 100f;
		GravityInputTip tip = Make<GravityInputTip>("tip");
		Harness.Frames(50);
		// The tilt tip rocks on: -30° to 30° in half a second, and back again.
		Assert.Equal(332f, tip.transform.localEulerAngles.z, 0);
		Assert.Equal(60f, wait.transform.localEulerAngles.z, 0);
		Assert.Equal(90f, spin.transform.localEulerAngles.z, 0);
		Assert.InRange(swing.transform.localEulerAngles.z > 180f ? swing.transform.localEulerAngles.z - 360f : swing.transform.localEulerAngles.z, -10f, 10f);
		// The adapters: a 16:9 camera and a position scaled by the ratios.
		Camera cam = Make<Camera>("cam");
		cam.gameObject.AddComponent<AdapterScript>();
		Constant.ratioWidth = 0.75f;
		Constant.ratioHeight = 1f;
		AdapterAloneScript alone = Make<AdapterAloneScript>("alone");
		alone.transform.localPosition = new Vector3(100f, 100f, 5f);
		// A widget scaled by width takes the width ratio alone.
		Constant.ratioChanged = 0.75f;
		AbstractWidget wide = Make<AbstractWidget>("wide");
		wide.needScale = wide.needScaleByWidth = true;
		Harness.Frames(1);
		Assert.Equal(new Vector3(75f, 100f, 5f), alone.transform.localPosition);
		Assert.Equal(new Vector3(0.75f, 0.75f, 1f), wide.transform.localScale);
		Assert.Equal(1.777778f, cam.aspect);
		// The refreshers show the saved amounts and hide the gift once it is got.
		RefreshCoinN2o wallet = Make<RefreshCoinN2o>("wallet");
		wallet.coinLabel = Make<UILabel>("coins", wallet);
		wallet.objGift = new GameObject("gift");
		wallet.stringFromat = "x{0}";
		ShopInfoData.datas[73].IsGot = true;
		Harness.Frames(1);
		Assert.Equal("x" + GameSettings.CountCoin, wallet.coinLabel.text);
		Assert.False(wallet.objGift.activeSelf);
		// Sound effects follow the sound switch.
		AudioSource effect = GameObject.FindGameObjectWithTag("SoundEffect").audio;
		AudioClip clip = new AudioClip();
		GameSettings.SoundSwitch = 0;
		AudioUtil.PlaySoundEffect(clip);
		Assert.NotSame(clip, effect.clip);
		GameSettings.SoundSwitch = 1;
		AudioUtil.PlaySoundEffect(clip);
		Assert.Same(clip, effect.clip);
		Assert.True(effect.isPlaying);
		// The language list lists the loaded languages and a change selects one.
		UIPopupList popup = Make<UIPopupList>("languages");
		popup.gameObject.AddComponent<LanguageSelection>();
		Localization.instance.languages = new[] { new TextAsset { name = "English" }, new TextAsset { name = "Chinese" } };
		Harness.Frames(1);
		Assert.Equal(new[] { "English", "Chinese" }, popup.items);
		popup.value = "Chinese";
		Assert.Equal("Chinese", Localization.instance.currentLanguage);
	}
}
