/*
 * Pause view with resume, restart and quit buttons and music and sound toggles. Each toggle is a
 * pair of on and off widgets with one shown at a time, and both widgets call the same change
 * handler. Start binds everything, sets the localized labels and then calls Init to show the pairs
 * from the saved settings.
 */
using UnityEngine;

public class NewPauseView : AbstractView
{

    public LabelButtonWidget btnResume;
    public LabelButtonWidget btnRestart;
    public LabelButtonWidget btnQuit;
    public ImageButtonWidget widgetSoundOn;
    public ImageButtonWidget widgetSoundOff;
    public ImageButtonWidget widgetMusicOn;
    public ImageButtonWidget widgetMusicOff;
    public UILabel labelBackgroundMusic;
    public UILabel labelSound;
    public UILabel labelTitle;
    public UILabel labelBgMusicOnOn;
    public UILabel labelBgMusicOnOff;
    public UILabel labelBgMusicOffOn;
    public UILabel labelBgMusicOffOff;
    public UILabel labelSoundOnOn;
    public UILabel labelSoundOnOff;
    public UILabel labelSoundOffOn;
    public UILabel labelSoundOffOff;
    public UIEventListener.VoidDelegate delResume;
    public UIEventListener.VoidDelegate delRestart;
    public UIEventListener.VoidDelegate delQuit;
    private GameObject soundBackground;
    private bool bMusicOn = true;
    private bool bSoundOn = true;

    private void Init()
    {
        // Any positive saved value counts as on, and 0 or a negative value as off.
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
        // The restart button is switched on every time, whatever its state in the prefab.
        btnRestart.gameObject.SetActive(true);
        widgetMusicOn.gameObject.SetActive(bMusicOn);
        widgetMusicOff.gameObject.SetActive(!bMusicOn);
        widgetSoundOn.gameObject.SetActive(bSoundOn);
        widgetSoundOff.gameObject.SetActive(!bSoundOn);
    }

    private void MusicChange(GameObject obj)
    {
        // Flips the flag and swaps which widget of the pair is visible, so exactly one stays
        // shown.
        bMusicOn = !bMusicOn;
        widgetMusicOn.gameObject.SetActive(bMusicOn);
        widgetMusicOff.gameObject.SetActive(!bMusicOn);
        if (bMusicOn)
        {
            GameSettings.MusicSwitch = Constant.SETTINGS_MUSIC_ON;
        }
        else
        {
            // soundBackground is null when no object has the tag, so the stop is skipped in that
            // case.
            if (null != soundBackground)
            {
                soundBackground.audio.Stop();
            }
            // Turning music on only saves the setting, while turning it off also stops the
            // background audio.
            GameSettings.MusicSwitch = Constant.SETTINGS_MUSIC_OFF;
        }
    }

    private void SoundChange(GameObject obj)
    {
        bSoundOn = !bSoundOn;
        widgetSoundOn.gameObject.SetActive(bSoundOn);
        widgetSoundOff.gameObject.SetActive(!bSoundOn);
        // Sets the UI sound volume and the saved switch together, to 1 for on and 0 for off.
        if (bSoundOn)
        {
            NGUITools.soundVolume = 1;
            GameSettings.SoundSwitch = 1;
        }
        else
        {
            NGUITools.soundVolume = 0;
            GameSettings.SoundSwitch = 0;
        }
    }

    void Start()
    {
        // The background audio object is looked up once, here; MusicChange uses this reference.
        soundBackground = GameObject.FindGameObjectWithTag("SoundBackground");
        btnResume.SetDelegate(delResume);
        btnResume.SetLabel(121);
        btnRestart.SetDelegate(delRestart);
        btnRestart.SetLabel(123);
        btnQuit.SetDelegate(delQuit);
        btnQuit.SetLabel(122);
        widgetMusicOn.SetDelegate(new UIEventListener.VoidDelegate(MusicChange));
        widgetMusicOff.SetDelegate(new UIEventListener.VoidDelegate(MusicChange));
        widgetSoundOn.SetDelegate(new UIEventListener.VoidDelegate(SoundChange));
        widgetSoundOff.SetDelegate(new UIEventListener.VoidDelegate(SoundChange));
        labelBackgroundMusic.text = i18n.GetString(KEY.SETUP_MUSIC);
        labelSound.text = i18n.GetString(KEY.SETUP_SOUND);
        labelTitle.text = i18n.GetString(2);
        labelBgMusicOnOn.text = i18n.GetString(KEY.BASE_SWITCH_ON);
        labelBgMusicOnOff.text = i18n.GetString(KEY.BASE_SWITCH_OFF);
        labelBgMusicOffOn.text = i18n.GetString(KEY.BASE_SWITCH_ON);
        labelBgMusicOffOff.text = i18n.GetString(KEY.BASE_SWITCH_OFF);
        labelSoundOnOn.text = i18n.GetString(KEY.BASE_SWITCH_ON);
        labelSoundOnOff.text = i18n.GetString(KEY.BASE_SWITCH_OFF);
        labelSoundOffOn.text = i18n.GetString(KEY.BASE_SWITCH_ON);
        labelSoundOffOff.text = i18n.GetString(KEY.BASE_SWITCH_OFF);
        // Init runs last, after the toggles are bound, and overwrites the default true flags with
        // the saved settings.
        Init();
    }
}
