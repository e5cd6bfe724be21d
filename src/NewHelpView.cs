/*
 * Help screen view. Start binds the buttons to delegates the controller set in Awake and fills in
 * the localized captions and title.
 */
using UnityEngine;

public class NewHelpView : AbstractView
{

    public UIEventListener.VoidDelegate delBack;
    public UIEventListener.VoidDelegate delCopyQQ;
    public UIEventListener.VoidDelegate delCopyQQGroup;
    public UIEventListener.VoidDelegate delCallPhone;
    public UIEventListener.VoidDelegate delFeedback;
	public ImageButtonWidget btnBack;
    public LabelButtonWidget btnCallPhone;
    public LabelButtonWidget btnCopyQQ;
    public LabelButtonWidget btnCopyQQGroup;
    public LabelButtonWidget btnFeedback;
    public LabelButtonWidget btnConfirm;
    public UILabel labelTitle;
    public SwitchScaleWidget panel;
    public UITexture mask;

    void Start()
    {
		btnBack.SetDelegate(delBack);
        // Confirm and back share one delegate, so both run the controller's animated Close.
        btnConfirm.SetDelegate(delBack);
        btnCallPhone.SetDelegate(delCallPhone);
        btnCopyQQ.SetDelegate(delCopyQQ);
        btnCopyQQGroup.SetDelegate(delCopyQQGroup);
        btnFeedback.SetDelegate(delFeedback);
        btnCallPhone.SetLabel(i18n.GetString(247));
        btnCopyQQ.SetLabel(i18n.GetString(248));
        btnCopyQQGroup.SetLabel(i18n.GetString(250));
        btnFeedback.SetLabel(i18n.GetString(287));
        btnConfirm.SetLabel(i18n.GetString(KEY.BASE_CONFIRM));
        labelTitle.text = i18n.GetString(67);
    }
}
