/*
 * Runs at startup to set the frame rate, the localized label, English artwork for non-Chinese
 * languages and the saved sound setting. It then initializes ads and analytics, computes the
 * screen scaling ratios and loads PreloadScene.
 */
using UnityEngine;
public class Welcome : MonoBehaviour
{
	private float timeUpdate;
	private float timeInterval=1.1f;
	public AudioSource sound;
	public UILabel labelComp;
	public UITexture imageMore;
	public Texture2D imageMoreEn;
	void Awake()
	{
		Application.targetFrameRate=50;
		labelComp.text = i18n.GetString(44);
		if(i18n.CurrentLanguage != (int)i18n.LanguageEnum.Chinese)
		{
			imageMore.material.mainTexture = imageMoreEn;
		}
		if(Payment.IsRIAChannel())
		{
			RIA.instance.RequestWIFIPassport(null,null);
		}
		// A missing sound_switch key reads as 1, so sound stays on by default.
		if(PlayerPrefs.GetInt ("sound_switch", 1) == 0)
		{
			sound.enabled = false;
		}
	}	
	// Use this for initialization
	void Start ()
	{
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
	    	UMengConstant.CheckFirstLaunch();
	
		// The axis with the larger design-to-screen ratio keeps 1.0, and the other axis gets a
		// ratio below 1, which is also stored in ratioChanged.
		if(RaceConst.DESIGN_SCREEN_HEIGHT/Screen.height > RaceConst.DESIGN_SCREEN_WIDTH/Screen.width)
		{
			Constant.ratioWidth=1.0f;
			Constant.ratioHeight=(RaceConst.DESIGN_SCREEN_WIDTH*Screen.height)/(RaceConst.DESIGN_SCREEN_HEIGHT*Screen.width);
			Constant.ratioChanged=Constant.ratioHeight;
		}
		else
		{
			Constant.ratioWidth=(RaceConst.DESIGN_SCREEN_HEIGHT*Screen.width)/(RaceConst.DESIGN_SCREEN_WIDTH*Screen.height);
			Constant.ratioHeight=1.0f;
			Constant.ratioChanged=Constant.ratioWidth;
		}
		
		Application.LoadLevel("PreloadScene");
	}
	
}
