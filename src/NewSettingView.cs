/*
 * Shows and edits five settings: sound, music, control mode, camera sight and payment method. Each
 * setting has an On and an Off button widget, and only one of them is active at a time. Clicking
 * either widget flips a bool, swaps which widget is shown and writes the new value to GameSettings
 * straight away, before confirm is pressed. Start wires the click handlers, fills the localized
 * labels and then calls Init, which reads GameSettings into the bools and shows the matching
 * widgets. delClose must already be set when Start runs; the controller sets it in its Awake.
 */
using UnityEngine;

public class NewSettingView : AbstractView
{
    public ImageButtonWidget btnClose;
    public LabelButtonWidget btnConfirm;
    public UILabel labelSound;   
    public LabelButtonWidget widgetSoundOn;
    public UILabel labelSoundOff;  
    public LabelButtonWidget widgetSoundOff;
    public UILabel labelSoundOn;
    public UILabel labelMusic;
    public LabelButtonWidget widgetMusicOn;
    public UILabel labelMusicOff;
    public LabelButtonWidget widgetMusicOff;
    public UILabel labelMusicOn;
    public UILabel labelGravity;
    public LabelButtonWidget widgetGravityOn;
    public UILabel labelGravityOff;
    public LabelButtonWidget widgetGravityOff;
    public UILabel labelGravityOn;
    public UILabel labelSight;
    public LabelButtonWidget widgetFirstSightOn;
    public UILabel labelFirstSightOff;
    public LabelButtonWidget widgetFirstSightOff;
    public UILabel labelFirstSightOn;
    public UILabel labelPayway;
    public LabelButtonWidget widgetAlipayOn;
    public UILabel labelAlipayOff;
    public LabelButtonWidget widgetAlipayOff;
    public UILabel labelAlipayOn;
    public UILabel labelTitle;

    /// <summary>
    /// Found by tag in Start and may be null, so the music handler checks it before touching its
    /// audio.
    /// </summary>
    private GameObject soundBackground;

    /// <summary>
    /// The controller plays this panel out before it closes the view.
    /// </summary>
    public SwitchScaleWidget panel;   
    /// <summary>
    /// Assigned by NewSettingController and shared by the close and confirm buttons.
    /// </summary>
    public UIEventListener.VoidDelegate delClose;

    /// <summary>
    /// Init moves these row containers on y to close the gap when the payment row is hidden. Music
    /// and sound move 80 units down and sight and control move 40.
    /// </summary>
    public GameObject widgetControll;
    public GameObject widgetSight;
    public GameObject widgetMusic;
    public GameObject widgetSound;
    public GameObject widgetPayway;

    /// <summary>
    /// Hold the state of each setting and are loaded from GameSettings in Init. When a bool is true
    /// its On widget is shown and its Off widget is hidden.
    /// </summary>
    private bool bMusicOn = true;
    private bool bSoundOn = true;
    private bool bGravityOn = true;
    private bool bFirstSightOn = true;
    private bool bAlipayOn = true;

    /// <summary>
    /// Both gravity widgets call this, so a click on either one flips the mode. true stores GRAVITY
    /// as ControlWay, and false stores KEY.
    /// </summary>
    private void ControlChange(GameObject obj)
    {
        bGravityOn = !bGravityOn;
        widgetGravityOn.gameObject.SetActive(bGravityOn);
        widgetGravityOff.gameObject.SetActive(!bGravityOn);
        
        if (bGravityOn)
        {
            GameSettings.ControlWay = (int)GameSettings.ControlWayEnum.GRAVITY;
        }
        else
        {
            GameSettings.ControlWay = (int)GameSettings.ControlWayEnum.KEY;
        }
    }

    /// <summary>
    /// Maps the stored integers to bools. Any positive SoundSwitch or MusicSwitch counts as on (2
    /// is on, while 0 or -1 is off). DriveView 0 selects the first sight, and PayWay 1 selects the
    /// current3rdPayID option. The stored values overwrite the fields' default true.
    /// </summary>
    private void Init()
    {
        if (GameSettings.SoundSwitch > 0)
        {
            bSoundOn = true;
        }
        else
        {
            bSoundOn = false;
        }
        if (GameSettings.MusicSwitch > 0)
        {
            bMusicOn = true;
        }
        else
        {
            bMusicOn = false;
        }
        if (GameSettings.ControlWay == (int)GameSettings.ControlWayEnum.GRAVITY)
        {
            bGravityOn = true;
        }
        else
        {
            bGravityOn = false;
        }
        if (GameSettings.DriveView == 0)
        {
            bFirstSightOn = true;
        }
        else
        {
            bFirstSightOn = false;
        }
        if (GameSettings.PayWay == 1)
        {
            bAlipayOn = true;
        }
        else
        {
            bAlipayOn = false;
        }

        // The move is relative to each row's current localPosition.
        if (!Payment.NeedChangePayWay())
        {
            widgetPayway.SetActive(false);
            widgetMusic.transform.localPosition -= new Vector3(0, 80, 0);
            widgetSound.transform.localPosition -= new Vector3(0, 80, 0);
            widgetSight.transform.localPosition -= new Vector3(0, 40, 0);
            widgetControll.transform.localPosition -= new Vector3(0, 40, 0);
        }

		// For each pair, only the widget that matches its bool stays active.
		widgetMusicOn.gameObject.SetActive(bMusicOn);
        widgetMusicOff.gameObject.SetActive(!bMusicOn);
        widgetSoundOn.gameObject.SetActive(bSoundOn);
        widgetSoundOff.gameObject.SetActive(!bSoundOn);
        widgetGravityOn.gameObject.SetActive(bGravityOn);
        widgetGravityOff.gameObject.SetActive(!bGravityOn);
        widgetFirstSightOn.gameObject.SetActive(bFirstSightOn);
        widgetFirstSightOff.gameObject.SetActive(!bFirstSightOn);
		widgetAlipayOn.gameObject.SetActive(bAlipayOn);
		widgetAlipayOff.gameObject.SetActive(!bAlipayOn);
    }

    /// <summary>
    /// Turning music on re-enables the background's TweenVolume and restarts its audio. Turning it
    /// off only stops the audio. In both cases the matching MusicSwitch constant is stored.
    /// </summary>
    void MusicChange(GameObject obj)
    {
        bMusicOn = !bMusicOn;
        widgetMusicOn.gameObject.SetActive(bMusicOn);
        widgetMusicOff.gameObject.SetActive(!bMusicOn);

        if (bMusicOn)
        {
            if (null != soundBackground)
            {
                soundBackground.GetComponent<TweenVolume>().enabled = true;
                soundBackground.audio.Play();
            }
            GameSettings.MusicSwitch = Constant.SETTINGS_MUSIC_ON;
        }
        else
        {
            if (null != soundBackground)
            {
                soundBackground.audio.Stop();
            }
            GameSettings.MusicSwitch = Constant.SETTINGS_MUSIC_OFF;
        }
    }

    /// <summary>
    /// On activates the plugin for current3rdPayID and stores PayWay 1. Off activates
    /// ShopInfoManager.savedPayWay and stores 0. Pay channels are prepared or restored as well, but
    /// only when the ID is PAYMENT_RONGBAO_CIMB.
    /// </summary>
    void PaywayChange(GameObject obj)
    {
        bAlipayOn = !bAlipayOn;
        widgetAlipayOn.gameObject.SetActive(bAlipayOn);
        widgetAlipayOff.gameObject.SetActive(!bAlipayOn);

        if (bAlipayOn)
        {
            Payment.SetActivePlugin(Payment.current3rdPayID);
            GameSettings.PayWay = 1;

            if (Payment.current3rdPayID == Payment.PAYMENT_RONGBAO_CIMB)
            {
                ShopInfoManager.PreparePayChannel();
            }
        }
        else
        {
            Payment.SetActivePlugin(ShopInfoManager.savedPayWay);
            GameSettings.PayWay = 0;

            if (Payment.current3rdPayID == Payment.PAYMENT_RONGBAO_CIMB)
            {
                ShopInfoManager.RestorePayChannel();
            }
        }
    }

    /// <summary>
    /// Stores DriveView 0 for the first sight and 1 otherwise, the same mapping that Init reads
    /// back.
    /// </summary>
    void SightChange(GameObject obj)
    {
        bFirstSightOn = !bFirstSightOn;
        widgetFirstSightOn.gameObject.SetActive(bFirstSightOn);
        widgetFirstSightOff.gameObject.SetActive(!bFirstSightOn);

        if (bFirstSightOn)
        {
            GameSettings.DriveView = 0;
        }
        else
        {
            GameSettings.DriveView = 1;
        }
    }

    /// <summary>
    /// Sets NGUI's global UI sound volume to full or to zero, and stores SoundSwitch as 1 or 0 to
    /// match.
    /// </summary>
    void SoundChange(GameObject obj)
    {
        bSoundOn = !bSoundOn;
        widgetSoundOn.gameObject.SetActive(bSoundOn);
        widgetSoundOff.gameObject.SetActive(!bSoundOn);

        if (bSoundOn)
        {
            NGUITools.soundVolume = 1.0f;
            GameSettings.SoundSwitch = 1;
        }
        else
        {
            NGUITools.soundVolume = 0.0f;
            GameSettings.SoundSwitch = 0;
        }
    }

	// Use this for initialization
	void Start () {
        soundBackground = GameObject.FindGameObjectWithTag("SoundBackground");
        // Close and confirm do the same thing: both call delClose.
        btnClose.SetDelegate(delClose);
        btnConfirm.SetDelegate(delClose);
        // Each pair of widgets shares one toggle handler, because only one widget of the pair is
        // visible at a time.
        widgetMusicOn.SetDelegate(new UIEventListener.VoidDelegate(MusicChange));
        widgetMusicOff.SetDelegate(new UIEventListener.VoidDelegate(MusicChange));
        widgetSoundOn.SetDelegate(new UIEventListener.VoidDelegate(SoundChange));
        widgetSoundOff.SetDelegate(new UIEventListener.VoidDelegate(SoundChange));
        widgetGravityOn.SetDelegate(new UIEventListener.VoidDelegate(ControlChange));
        widgetGravityOff.SetDelegate(new UIEventListener.VoidDelegate(ControlChange));
        widgetFirstSightOn.SetDelegate(new UIEventListener.VoidDelegate(SightChange));
        widgetFirstSightOff.SetDelegate(new UIEventListener.VoidDelegate(SightChange));
		widgetAlipayOn.SetDelegate(new UIEventListener.VoidDelegate(PaywayChange));
		widgetAlipayOff.SetDelegate(new UIEventListener.VoidDelegate(PaywayChange));



		labelTitle.text = i18n.GetString(KEY.SETUP_TITLE);
        labelSound.text = i18n.GetString(KEY.SETUP_SOUND);
		labelMusic.text = i18n.GetString(KEY.SETUP_MUSIC);
        labelSight.text = i18n.GetString(KEY.SETUP_SIGHT);
        labelGravity.text = i18n.GetString(KEY.SETUP_CONTROL);
		labelPayway.text = i18n.GetString(KEY.SETUP_PAYWAY);
		
        // Each switch widget and its paired plain label get the same localized string.
        widgetSoundOn.SetLabel(i18n.GetString(KEY.BASE_SWITCH_ON));
        widgetSoundOff.SetLabel(i18n.GetString(KEY.BASE_SWITCH_OFF));
        labelSoundOn.text = i18n.GetString(KEY.BASE_SWITCH_ON);
        labelSoundOff.text = i18n.GetString(KEY.BASE_SWITCH_OFF);
		
        widgetMusicOn.SetLabel(i18n.GetString(KEY.BASE_SWITCH_ON));
        widgetMusicOff.SetLabel(i18n.GetString(KEY.BASE_SWITCH_OFF));
        labelMusicOn.text = i18n.GetString(KEY.BASE_SWITCH_ON);
        labelMusicOff.text = i18n.GetString(KEY.BASE_SWITCH_OFF);
		
        widgetGravityOn.SetLabel(i18n.GetString(KEY.SETUP_GYRO));
        widgetGravityOff.SetLabel(i18n.GetString(KEY.SETUP_TOUCH));
        labelGravityOn.text = i18n.GetString(KEY.SETUP_GYRO);
        labelGravityOff.text = i18n.GetString(KEY.SETUP_TOUCH);
		
        widgetFirstSightOn.SetLabel(i18n.GetString(KEY.SETUP_FIRST));
        widgetFirstSightOff.SetLabel(i18n.GetString(KEY.SETUP_TRD));
        labelFirstSightOn.text = i18n.GetString(KEY.SETUP_FIRST);
        labelFirstSightOff.text = i18n.GetString(KEY.SETUP_TRD);
		btnConfirm.SetLabel(i18n.GetString(KEY.BASE_CONFIRM));
		// Init runs after the fixed labels are set and before the payment labels. It reads
		// GameSettings, shows the matching widgets and hides the payment row if needed.
		Init();

		// The On label for payment depends on the active third-party pay ID. For WECHAT, the
		// localized string is formatted with the default exchange rate.
		string strDiffPayway = string.Empty;
		switch (Payment.current3rdPayID) {
		case Payment.PAYMENT_WECHAT:
			strDiffPayway = string.Format(i18n.GetString(KEY.SETUP_PAYWAY_WECHAT), Payment.DefaultWechatExchangeRate);
			break;
		case Payment.PAYMENT_ALIPAY:
			strDiffPayway = i18n.GetString(KEY.SETUP_PAYWAY_ALIPAY);
			break;
		case Payment.PAYMENT_RONGBAO_CIMB:
			strDiffPayway = i18n.GetString(KEY.SETUP_PAYWAY_CIMB);
			break;
		case Payment.PAYMENT_RONGBAO_DBS:
			strDiffPayway = i18n.GetString(KEY.SETUP_PAYWAY_DBS);
			break;
		}
		widgetAlipayOn.SetLabel(strDiffPayway);
		// The Off state always shows the USD label.
		widgetAlipayOff.SetLabel(i18n.GetString(KEY.SETUP_PAYWAY_USD));
		labelAlipayOn.text = strDiffPayway;
		labelAlipayOff.text = i18n.GetString(KEY.SETUP_PAYWAY_USD);
	}
}
