/*
 * Runs the about screen. Create instantiates the prefab and stores a static callback, and Awake
 * gives the view one handler per button. Each contact handler copies a localized string to the
 * clipboard and shows a toast; Back calls the stored callback and removes the screen. Every
 * instance shares the callback from the most recent Create.
 */
using UnityEngine;

public class NewAboutController : AbstractController
{

    private NewAboutView aboutView;
    /// <summary>
    /// Static and written only through Init, which Create calls right after Instantiate, so it is
    /// set before any button can be pressed.
    /// </summary>
    private static UIEventListener.VoidDelegate delUpdateUI;

    void Awake()
    {
        aboutView = GetComponent<NewAboutView>();
        aboutView.delBack = new UIEventListener.VoidDelegate(Back);
        aboutView.delOpenURL = new UIEventListener.VoidDelegate(OpenURL);
        aboutView.delCopyQQ = new UIEventListener.VoidDelegate(CopyQQ);
        aboutView.delCopyQQGroup = new UIEventListener.VoidDelegate(CopyQQGroup);
        aboutView.delCallPhone = new UIEventListener.VoidDelegate(CallPhone);
    }

    public override void Back(GameObject button)
    {
		// Called with null before Remove so the screen that opened this one can refresh its UI.
		delUpdateUI(null);
        Remove();
    }

    private void CallPhone(GameObject btn)
    {
        PlatformUtil.CopyText(i18n.GetString(253));
        ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), i18n.GetString(254));
    }

    private void CopyQQ(GameObject btn)
    {
        PlatformUtil.CopyText(i18n.GetString(249));
        ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), i18n.GetString(252));
    }

    private void CopyQQGroup(GameObject btn)
    {
        PlatformUtil.CopyText(i18n.GetString(251));
        ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), i18n.GetString(252));
    }

    public static AbstractController Create(UIEventListener.VoidDelegate delUpdateUI)
    {
        GameObject obj = (GameObject)Instantiate(Resources.Load("Prefab/View/NewViewAbout"));
        Init(delUpdateUI);
        return obj.GetComponent<NewAboutController>();
    }

    void Feedback(GameObject button)
    {
        PlatformUtil.ShowFeedBack();
    }

    private static void Init(UIEventListener.VoidDelegate delUpdate)
    {
        delUpdateUI = delUpdate;
    }

    void OpenURL(GameObject button)
    {
    }

    private double lastTapMs = 0;
    private double tapMs = 0;
    int clickCount = 0;
    void ShowHint(GameObject button)
    {
        System.DateTime now = System.DateTime.Now;
        System.TimeSpan ts = new System.TimeSpan(now.Ticks);
        tapMs = ts.TotalMilliseconds;
        // A tap less than 500 ms after the previous one adds to clickCount, and a slower tap
        // resets it to 0. For example, taps at t, t+300 and t+600 ms leave it at 2.
        if ((tapMs - lastTapMs) < 500)
        {
            clickCount++;
        }
        else
        {
            clickCount = 0;
        }
        lastTapMs = tapMs;
    }

	void Start ()
    {
	    UMengConstant.CheckFirstAboutView();
	}
}
