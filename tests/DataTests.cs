using System;
using UnityEngine;
using Xunit;

// Data managers, purchases and the expiry check, through the game's own code.
public class DataTests
{
	// Every setter saves to PlayerPrefs at once, and LoadData (on the next start) reads the values back.
	[Fact]
	public void SettingsAreSavedAndLoadedBack()
	{
		Harness.Start("TestScene");
		GameSettings.LoadData();
		Assert.Equal(10000, GameSettings.CountCoin);
		GameSettings.AddCountCoin(500);
		GameSettings.SoundSwitch = 0;
		GameSettings.MaxRaceLevelPassed = LevelInfoData.datas[3].GID;
		CarInfoManager.ChangeCarById(2);
		Assert.Equal("10500", PlayerPrefs.GetString("count_coin"));

		GameSettings.maxRaceLevelPassed = 0; // the field alone is not saved
		Engine.Reset(); // a new start: PlayerPrefs are read again from the file
		GameSettings.isLoaded = false;
		GameSettings.LoadData();
		Assert.Equal(10500, GameSettings.CountCoin);
		Assert.Equal(0, GameSettings.SoundSwitch);
		Assert.Equal(LevelInfoData.datas[3].GID, GameSettings.MaxRaceLevelPassed);
		Assert.Equal("Comet", CarInfoManager.GetCurrentCarInfo().CarName);
		Assert.False(LevelInfoManager.IsLevelLocked(0, 0));
		Assert.True(LevelInfoManager.IsLevelLocked(0, 1));
	}

	// A paint is bought with coins; short of coins nothing is taken and it stays locked.
	[Fact]
	public void PaintIsBoughtWithCoins()
	{
		Harness.Start("TestScene");
		GameSettings.LoadData();
		PaintInfo red = PaintInfoData.datas[0][1];
		bool unlocked = false;
		GameSettings.CountCoin = 100;
		red.UnlockPaint(null, go => unlocked = true);
		Assert.Equal(100, GameSettings.CountCoin);
		Assert.Equal(0, PlayerPrefs.GetInt("PaintUnlocked" + red.Id, 0));

		GameSettings.CountCoin = 5000;
		red.UnlockPaint(null, go => unlocked = true);
		Assert.True(unlocked);
		Assert.Equal(2000, GameSettings.CountCoin);
		Assert.Equal(1, PlayerPrefs.GetInt("PaintUnlocked" + red.Id, 0));
		Assert.False(red.IsLocked);
		Assert.Contains(red.GID, PaintInfoManager.GetUnlockedPaints());
	}

	// The first gift pack from the main menu. Billing answers unpaid: nothing is granted. Once the test's
	// own call makes the purchase succeed, coins and N2O are added, the toast shows and the gift button hides.
	[Fact]
	public void GiftPackIsGrantedOnlyWhenPaid()
	{
		Harness.ToMenu();
		int coins = GameSettings.CountCoin, n2o = GameSettings.CountN2O;
		Harness.Click("btnGiftFirst");
		Harness.Frames(2);
		Harness.Click("btnConfirm");
		Assert.Equal(coins, GameSettings.CountCoin);
		Assert.Equal(n2o, GameSettings.CountN2O);
		Assert.False(ShopInfoData.datas[73].IsGot);

		DesktopPlatform.PaySucceeds = true;
		Harness.Click("btnConfirm");
		Assert.Equal(coins + 20000, GameSettings.CountCoin);
		Assert.Equal(n2o + 20, GameSettings.CountN2O);
		Assert.True(ShopInfoData.datas[73].IsGot);
		Assert.Null(Engine.Find("btnGiftFirst"));
		Assert.Equal("You got 20000 coins and 20 N2O", Harness.Find<ToastWidget>().label.text);
	}

	// The expiry check stays in force: the desktop's online config holds no demo time, so the menu opens; once a demo
	// time has passed, the main menu quits.
	[Fact]
	public void PastDemoTimeQuits()
	{
		Harness.ToMenu();
		Assert.False(Engine.QuitRequested);
		Constant.OnlineDemoTime = DateTimeOffset.UtcNow.AddMinutes(-1).ToUnixTimeMilliseconds();
		Application.LoadLevel("MainScene");
		Harness.Frames(1);
		Assert.True(Engine.QuitRequested);
	}
}
