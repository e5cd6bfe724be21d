/*
 * Fills the about screen's labels and button captions from localized strings in Awake. In Start it
 * binds the back button and hides the three contact buttons unless the language is Chinese. The
 * button delegates are supplied by the controller's Awake on the same prefab.
 */
using UnityEngine;

public class NewAboutView : AbstractView
{

    public UIEventListener.VoidDelegate delBack;
    public UIEventListener.VoidDelegate delOpenURL;
    public UIEventListener.VoidDelegate delCopyQQ;
    public UIEventListener.VoidDelegate delCopyQQGroup;
    public UIEventListener.VoidDelegate delCallPhone;

    public UILabel labelTitle;
    public UILabel labelGameName;
    public UILabel labelGameType;
    public UILabel labelOneMore;
    public UILabel labelVer;
    public LabelButtonWidget btnCallPhone;
    public LabelButtonWidget btnCopyQQ;
    public LabelButtonWidget btnCopyQQGroup;
    public UILabel labelAnoncementTitle;
    public UILabel labelAnoncement;
    public UITexture mask;
    public ImageButtonWidget btnBack;

    void Awake()
    {
        // These bindings read delegates that the controller's Awake assigns on the same object.
        btnCallPhone.SetDelegate(delCallPhone);
        btnCopyQQ.SetDelegate(delCopyQQ);
        btnCopyQQGroup.SetDelegate(delCopyQQGroup);
        labelTitle.text = i18n.GetString(238);
        labelGameName.text = i18n.GetString(239);
        labelGameType.text = i18n.GetString(240);
        // Joins two localized strings into one label.
        labelOneMore.text = i18n.GetString(240) + i18n.GetString(242);
        labelVer.text = i18n.GetString(241) + PlatformUtil.GetVersionName();
        btnCallPhone.SetLabel(i18n.GetString(247));
        btnCopyQQ.SetLabel(i18n.GetString(248));
        btnCopyQQGroup.SetLabel(i18n.GetString(250));
        labelAnoncementTitle.text = i18n.GetString(243);
        // The channel id picks which localized string fills the announcement template, string 246
        // for this channel and 245 for all others.
        if (PlatformUtil.GetChannelId().Equals("CT_10000000"))
        {
            labelAnoncement.text = System.String.Format(i18n.GetString(244), i18n.GetString(246));
        }
        else
        {
            labelAnoncement.text = System.String.Format(i18n.GetString(244), i18n.GetString(245));
        }
    }

    void Start()
    {
        // Start runs after every Awake on the object, so delBack has been assigned by then.
        btnBack.SetDelegate(delBack);

        // The contact buttons appear only when the current language is Chinese.
        if (i18n.CurrentLanguage != R.Language.CHINESE)
        {
            btnCallPhone.gameObject.SetActive(false);
            btnCopyQQ.gameObject.SetActive(false);
            btnCopyQQGroup.gameObject.SetActive(false);
        }
    }
}
