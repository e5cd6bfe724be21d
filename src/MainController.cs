/*
 * Drives the main menu screen. Awake wires MainView's delegates and buttons to this controller's
 * handlers, unless Constant.IsDeadTime reports the dead state, in which case it quits instead.
 * Start pushes this controller as a view, runs the first-visit checks and the sign-in check, and
 * refreshes online data. The sign-in check runs again on every focus change. The static isFirstIn
 * and isShowed flags keep their values across scene reloads, so first-entry work and the sign-in
 * dialog are limited even when the menu scene loads again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class MainController : AbstractController
{
	private string sceneNameCurrent;

	/// <summary>
	/// Cached from Constant.IsDeadTime in Awake. When true, no menu handlers are wired and Back
	/// routes to CancelDeadline, which quits.
	/// </summary>
	private bool isDead;
	
	[HideInInspector]
	public MainView mainView;
	
	private GiftDialogController giftController;
	
	/// <summary>
	/// Awake spawns the view car and shows the interstitial only while this is true. CheckSignin
	/// clears it after its single call to Init.
	/// </summary>
	private static bool isFirstIn=true;
	/// <summary>
	/// Keeps the sign-in dialog to one showing until BackToMainView, the dialog's close callback,
	/// resets it.
	/// </summary>
	private static  bool isShowed;
	void Awake()
	{
		mainView = GetComponent<MainView>();
		sceneNameCurrent = Application.loadedLevelName;
		isDead = Constant.IsDeadTime();
        if (!isDead)
        {
            // MainView.Start copies these delegates into its buttons, so they must be assigned
            // here in Awake, which Unity runs before any Start.
            mainView.delAbout = ShowAbout;
            mainView.delHelp = ShowHelp;
            mainView.delSetting = ShowSetting;
            mainView.delOffline = ShowOfflineMode;
            mainView.delQuit = Back;
            mainView.delShowGarage = ShowGarage;
            mainView.delService = ShowService;

            mainView.delExam = ShowExamMode;
            // If delMoreGame stays null, MainView.Start hides the more-games button.
            if (PlatformUtil.NeedShowMoreGames())
            {
                mainView.delMoreGame = ShowMoreGames;
            }
            mainView.btnArchive.SetDelegate(ShowArchive);

            mainView.btnUserInfo.SetDelegate(ShowAvatar);
            mainView.drawerAvatar.btnClose.SetDelegate(HideAvatar);
            mainView.drawerAvatar.delupdate = UpdateUserInfo;
            mainView.delAwardRank = ShowAwardRank;

            // The first-purchase gift uses shop entry 73. Its button is wired only if the item is
            // not yet owned and Payment reports a pay point for its id; otherwise the button is
            // hidden.
            ShopInfo info = ShopInfoData.datas[73];

            if (!info.IsGot && Payment.HasRMBPayPoint(info.Id))
            {
                mainView.btnGiftFirst.SetDelegate(ShowGiftFirst);
                mainView.btnGiftFirst.SetLabel(info.GoodNameId);
            }
            else
                mainView.btnGiftFirst.gameObject.SetActive(false);

            mainView.delOnline = ShowOnline;

            mainView.delRate = RateGame;
        }
        else
        {
            Application.Quit();
        }
		if(isFirstIn)
		{
			// Spawns a view of the currently selected car far along the negative x axis, at x =
			// -1000000.
			CarFacotry.CreateViewCar( CarInfoManager.GetCurrentCarInfo().Alias , new Vector3(-1000000 , 0 ,0) , Quaternion.identity);
			PlatformUtil.Instance.QX_ShowInterstitial("home");
		}
	}
	
	public override void Back(GameObject button)
	{

        if (!isDead)
        {
            // The drawer counts as open when its anchor pixel offset equals the panel's in offset.
            // In that case Back closes the drawer instead of exiting.
            if (mainView.panelAvatar.positionOffSetIn == mainView.drawerAvatar.gameObject.GetComponent<UIAnchor>().pixelOffset)
            {
                HideAvatar(null);
            }
            else
            {
                ExitGame();
            }
        }
        else
        {
            CancelDeadline(button);
        }
	}
	
	private void BackToMainView(GameObject obj)
	{
		// Close callback for sub-screens and dialogs. Resetting isShowed lets a later CheckSignin
		// show the sign-in dialog again.
		isShowed = false;
	}
	
	
	public void CancelDeadline(GameObject button)
	{
		Application.Quit();
	}
	
	private void CheckSignin()
	{
        // A positive IsFirstGame value is replaced by -1 on the first sign-in check.
        if (GameSettings.IsFirstGame > 0)
        {
            GameSettings.IsFirstGame = -1;
        }
		if(isFirstIn)
		{
			isFirstIn = false;
			Init();
		}
		
		Debug.Log("get SignInDataTime");
		// Whole days between today's date and the stored sign-in date; DateTime.Parse throws if
		// SignInDataTime cannot be parsed. For example, a date stored yesterday gives Days = 1, so
		// the dialog may open, while today gives 0 and nothing is shown.
		TimeSpan sinceLastSignIn = DateTime.Now.Date - DateTime.Parse(GameSettings.SignInDataTime);

		if(sinceLastSignIn.Days>0 && !isShowed && GameSettings.LoginDayCount > 0 )
		{
			SignInController.ShowSignIn(this,BackToMainView);
			isShowed = true;
		}
	}
	
	public void ConfirmDeadline(GameObject button)
	{
		ShowAbout(button);
	}
	
	private void ConfirmExit(GameObject button)
	{
		Application.Quit();
	}
	
	private void ExitGame()
	{
		int channlID =PlatformUtil.Instance.Pay_GetPluginID();
		// The two masks test single bits of the plugin id. If either bit is set, or the SDK exit
		// setting is true, the platform exit is used. Otherwise an in-game dialog appears whose
		// confirm quits and whose cancel calls BackToMainView.
		if(PlatformUtil.Instance.Pay_getSettingSDKExit() || (channlID & 4096)>0 || (channlID & 128)>0)
		{
			PlatformUtil.ExitExtra();
		}
		else
		{
			ComponentConstant.CreateDialog( null,this, 
				i18n.GetString(68), i18n.GetString(274), 
				ConfirmExit , BackToMainView );
		}
		
	}
	
	private void HideArchive(GameObject btn)
	{
		ComponentConstant.RemoveDialogArchive();
	}
	
	private void HideAvatar(GameObject btn)
	{
		// Rebinding the user-info button to ShowAvatar makes it toggle the drawer; ShowAvatar
		// binds it back to HideAvatar.
		mainView.panelAvatar.Out();
		mainView.btnUserInfo.SetDelegate(ShowAvatar);
	}
	
	private void HideGiftFirst(GameObject go)
	{
		// The null check lets this run when no gift dialog is open, and clearing the field keeps
		// the same dialog from being removed twice.
		if(giftController!=null)
		{
			giftController.Remove();
			giftController = null;
		}
	}
	
	private void Init()
	{
        AudioUtil.PlayBackgroundMusic();

	}

    private void OnApplicationFocus(bool isFocus)
    {
        // Runs on both gaining and losing focus, so returning to the app after a day has passed
        // can show the sign-in dialog; isShowed stops repeats.
        CheckSignin();
    }
	
	private void OnGiftGot(GameObject go)
	{
		// Called back from the gift dialog; rechecks shop entry 73 and hides the gift button once
		// the item is owned.
		ShopInfo info = ShopInfoData.datas[73];
		if(info.IsGot)
		{
			mainView.btnGiftFirst.gameObject.SetActive(false);
		}
	}

    public void OnVideoClosed(ShowResult result)
    {
        Debug.Log("OnVideoClosed:" + result);
        // Only a finished video grants the 300 coins. A skipped video shows a toast, and a failed
        // one only logs. The video button is refreshed in every case so that its visibility
        // follows QX_HasVideo.
        if (result == ShowResult.Finished)
        {
            ToastWidget.Toast("get 300 coins ");

            GameSettings.AddCountCoin(300);
        }
        else if (result == ShowResult.Skipped)
        {
            ToastWidget.Toast("Video was skipped - Can't get reward");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show - Can't get reward");
        }
        mainView.UpdateBtnVideo();
    }

    private void OnVideoConfirm(GameObject go)
    {
        // The show result reaches OnVideoClosed through this options callback.
        var options = new ShowOptions { resultCallback = OnVideoClosed };
        PlatformUtil.Instance.QX_ShowVideo("rewardedVideo", options);
    }

	private void RateGame(GameObject go)
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.celery.car.cityracing");
	}
	
	private void ShowAbout(GameObject button)
	{
		AbstractController con = NewAboutController.Create( BackToMainView );
		PushView(con);
	}
	
	private void ShowArchive(GameObject btn)
	{
		// Opening the archive closes the avatar drawer, and ShowAvatar removes the archive dialog,
		// so opening either one closes the other.
		HideAvatar(null);
		UMengConstant.CheckFirstRankView();
		ComponentConstant.CreateArchiveDialog(mainView.panelMain, this, HideArchive);
	}
	
	private void ShowAvatar(GameObject btn)
	{
		UMengConstant.CheckFirstPersonalView();
		HideArchive(null);
		mainView.panelAvatar.In();
		mainView.btnUserInfo.SetDelegate(HideAvatar);
	}
	
	private void ShowAwardRank(GameObject button)
	{
		
		AudioUtil.PlaySoundEffect(mainView.soundContinue);
		
		// The handlers pass fixed indices to ShowCommonScene: 0 from ShowOfflineMode, 1 from
		// ShowGarage, 2 from ShowExamMode, 3 from ShowAwardRank.
		SceneConstant.ShowCommonScene( 3 );
	}
	
	private void ShowExamMode(GameObject button)
	{
		UMengConstant.CheckFirstExamView();
		AudioUtil.PlaySoundEffect(mainView.soundContinue);
		
		SceneConstant.ShowCommonScene( 2 );
	}
	
	private void ShowGarage(GameObject button)
	{
		UMengConstant.CheckFirstGarageView();
		// Sets the static entry values on CarController and CarView and clears
		// SceneConstant.isAwardRank before changing scenes.
		CarController.entry = 0;
		CarView.entry = 1;
		UMengConstant.CheckFirstClickCar();
		SceneConstant.isAwardRank = false;
		SceneConstant.ShowCommonScene( 1 );
	}
	
	private void ShowGiftFirst(GameObject go)
	{
		// The controller is kept so HideGiftFirst can remove it, and OnGiftGot hides the button
		// after a purchase.
		giftController = ComponentConstant.CreateGiftDialog(73,null, 
			this, HideGiftFirst);
		giftController.SetOnGiftGotHandler(OnGiftGot);
	}
	
	private void ShowHelp(GameObject button)
	{
		UMengConstant.CheckFirstHelpView();
		AbstractController con = HelpController.Create(BackToMainView);
		PushView(con);
	}

	
	private void ShowMoreGames(GameObject go)
	{
		PlatformUtil.ShowMoreGames();
	}
	
	private void ShowOfflineMode(GameObject button)
	{
		AudioUtil.PlaySoundEffect(mainView.soundContinue);
		UMengConstant.CheckFirstLevelView();
		UMengConstant.CheckFirstClickLevel();
		
		SceneConstant.ShowCommonScene( 0 );
	}
	
	private void ShowOnline(GameObject go)
	{
		// The format placeholder is filled with 300, the same coin count OnVideoClosed awards.
		// Confirming starts the rewarded video.
		ComponentConstant.CreateDialog(null, this, 
			i18n.GetString(45), string.Format(i18n.GetString(46), 300), 
			OnVideoConfirm, null);
	}
	
	private void ShowService(GameObject button)
	{
		AbstractController con = NewHelpController.Create( BackToMainView );
		PushView(con);
	}
	
	private void ShowSetting(GameObject button)
	{
		AbstractController con = NewSettingController.Create( BackToMainView);
		// Enables the AudioListener on the camera found under the settings view before pushing it.
		// If that camera or listener is absent, a NullReferenceException follows.
		AudioListener audioListener = con.gameObject.GetComponentInChildren<Camera>().GetComponent<AudioListener>();
		audioListener.enabled = true;
		PushView(con);
	}
	
	/// <summary>
	/// Order matters here: this controller is pushed as the base view before the first-visit
	/// checks, the sign-in check and OnlineController.UpdateAll.
	/// </summary>
	private void Start()
	{
		
		// push 
		PushView(this);
		
		UMengConstant.CheckFirstMainView();
		
		// only first start this game 
		UMengConstant.CheckFirstVisitMainView();
		
		// check the sign in state 
		CheckSignin();

        
		OnlineController.Instance.UpdateAll();
		
	}
	
	public override void Update()
	{
		base.Update();

        // The gravity sensor setting switches on once any non-zero accelerometer reading arrives;
        // nothing here turns it back off.
        if (!GameSettings.GravitySensorEnable)
        {
            if (!Vector3.zero.Equals(Input.acceleration))
            {
                GameSettings.GravitySensorEnable = true;
            }
        }
		
	}

	public void UpdateUserInfo(GameObject obj)
	{
		// Avatar sprite names are Avatar_ plus the index, so index 3 gives Avatar_3.
		mainView.btnUserInfo.SetFGImg("Avatar_"+GameSettings.AvatarIndex );
		mainView.btnUserInfo.SetLabel(GameSettings.HeroName);
	}
}
