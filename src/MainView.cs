/*
 * Holds the main menu's buttons, panels and logos, plus the click delegates that MainController
 * assigns in Awake. Start binds each delegate to its button and sets labels from i18n ids or live
 * archive and player data. It also hides buttons depending on whether more-games is wired, on
 * OnlineSettings.IsBlackUser, on the channel id and on the current language. UpdateBtnVideo shows
 * or hides the online button by video availability, and MainController calls it again after a
 * video closes.
 */
using UnityEngine;

public class MainView : AbstractView
{
	public LabelButtonWidget btnAbout ;
	public LabelButtonWidget btnHelp ;
	public LabelButtonWidget btnQuit;
	public LabelButtonWidget btnSetting;
	public LabelButtonWidget btnService;
	public LabelButtonWidget btnGarage;
	public LabelButtonWidget btnExam;
	
	public LabelButtonWidget btnOffline;
	
	public LabelButtonWidget btnMoreGame;
	
	public LabelButtonWidget btnAwardRank;
	
	
	public LabelButtonWidget btnArchive;
	public LabelButtonWidget btnUserInfo;
	
	public LabelButtonWidget btnGiftFirst;
	
	public LabelButtonWidget btnOnline;

    public LabelButtonWidget btnRate;

	public GameObject panelMain;
	public DrawerAnimationWidget panelAvatar;
	
	public DrawerAvatar drawerAvatar;
	
	public UIEventListener.VoidDelegate delAbout;
	public UIEventListener.VoidDelegate delHelp;
	public UIEventListener.VoidDelegate delQuit;
	public UIEventListener.VoidDelegate delSetting;
	public UIEventListener.VoidDelegate delOffline;
	public UIEventListener.VoidDelegate delShowGarage;
	public UIEventListener.VoidDelegate delExam;
	public UIEventListener.VoidDelegate delService;
	public UIEventListener.VoidDelegate delMoreGame;
    public UIEventListener.VoidDelegate delOnline;
    public UIEventListener.VoidDelegate delRate;
	public UIEventListener.VoidDelegate delAwardRank;
	
	public AudioClip soundContinue;
	
	public GameObject logoSmall2;
    public GameObject logoSmall;

	public void PlayBackgroundMusic()
	{	
		// Does nothing when no object carries the SoundBackground tag. Music switch values other
		// than ON and OFF leave playback unchanged.
		GameObject soundBackground = GameObject.FindGameObjectWithTag("SoundBackground");
		if( null != soundBackground)
		{
			switch(GameSettings.MusicSwitch)
			{
			case Constant.SETTINGS_MUSIC_OFF:
				if(soundBackground.audio.isPlaying)
					soundBackground.audio.Stop();
				break;
			case Constant.SETTINGS_MUSIC_ON:
				if(!soundBackground.audio.isPlaying)
					soundBackground.audio.Play();
				break;
			default:
				break;
			}
		}
	}
	
	void Start()
	{	
		// btn About 
		btnAbout.SetDelegate(delAbout);
		btnAbout.SetLabel(238);
		
		btnQuit.SetDelegate( delQuit);
		btnQuit.SetLabel(68);
		
		btnSetting.SetDelegate(delSetting);
		btnSetting.SetLabel(KEY.SETUP_TITLE);
		
		btnHelp.SetDelegate(delHelp);
		
		btnOffline.SetDelegate(delOffline);
		btnOffline.SetLabel(63);
		
		btnExam.SetDelegate(delExam);
		
		btnExam.SetLabel(65);
		
		btnGarage.SetDelegate(delShowGarage);
		btnGarage.SetLabel(66);
		
		btnService.SetDelegate( delService);

		btnArchive.SetLabel(ArchiveInfoManager.SkillPoint.ToString());
		btnArchive.SetFGImg(ArchiveInfoManager.GetCurrentArchivement().Icon);
		
		
		btnUserInfo.SetLabel(GameSettings.HeroName);
		btnUserInfo.SetFGImg("Avatar_"+GameSettings.AvatarIndex );
		
		// A null delMoreGame means MainController did not wire the more-games handler, so the
		// button is hidden.
		if(delMoreGame!=null)
		{
			btnMoreGame.gameObject.SetActive(true);
		}
		else
		{
			btnMoreGame.gameObject.SetActive(false);
		}
		 
		
		btnGiftFirst.SetLabel(507);
		
		btnMoreGame.SetDelegate(delMoreGame);

        btnRate.SetLabel(48);

        btnRate.SetDelegate(delRate);


		// When OnlineSettings.IsBlackUser is true, the online and award-rank buttons are hidden
		// and left unwired.
		if(OnlineSettings.IsBlackUser())
		{
			btnOnline.gameObject.SetActive(false);
			btnAwardRank.gameObject.SetActive(false);
		}
		else
		{
			btnOnline.SetDelegate(delOnline);
			btnOnline.SetLabel( 45);
	
			
			btnAwardRank.SetDelegate(delAwardRank);
			btnAwardRank.SetLabel(i18n.GetString(231));
		}
		
		// A channel id starting with 103 hides the second small logo.
		if(Payment.GetWMChannelID().StartsWith("103") )
		{
			logoSmall2.SetActive(false);
		}

        // For any language other than Chinese, both logos and the service and award-rank buttons
        // are hidden. The online button then follows video availability, so it can reappear even
        // after the IsBlackUser branch hid it.
        if (i18n.CurrentLanguage != R.Language.CHINESE)
        {
            logoSmall.SetActive(false);
            logoSmall2.SetActive(false);
            btnService.gameObject.SetActive(false);
            btnAwardRank.gameObject.SetActive(false);

            UpdateBtnVideo();
        }
	}
	
	public void UpdateBtnVideo()
	{
		// delOnline is wired again each time the button is shown.
		if (PlatformUtil.Instance.QX_HasVideo())
		{
			btnOnline.gameObject.SetActive(true);
			btnOnline.SetDelegate(delOnline);
		}
		else
		{
			btnOnline.gameObject.SetActive(false);
		}
	}
}
