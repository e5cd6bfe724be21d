/*
 * Runs the help screen, which is built like the about screen. Create instantiates the prefab and
 * stores a static back callback, and Awake gives the view its button handlers. Close plays the
 * panel's exit animation and, 0.2 s later, calls the callback and removes the screen. The
 * controller also receives restore-purchase results and unlocks the matching content.
 */
using UnityEngine;

public class NewHelpController : AbstractController
{

    private NewHelpView helpView;
    private static UIEventListener.VoidDelegate delOnBack;

    void Awake()
    {
        helpView = GetComponent<NewHelpView>();
        helpView.delBack = new UIEventListener.VoidDelegate(Close);
        helpView.delCopyQQ = new UIEventListener.VoidDelegate(CopyQQ);
        helpView.delCopyQQGroup = new UIEventListener.VoidDelegate(CopyQQGroup);
        helpView.delCallPhone = new UIEventListener.VoidDelegate(CallPhone);
        helpView.delFeedback = new UIEventListener.VoidDelegate(Feedback);
        // Renames the instance to a fixed name, so other code can find it by that name.
        this.gameObject.name = "NewViewHelp";
    }

    public override void Back(GameObject button)
    {
        Remove();
    }

    private void CallPhone(GameObject btn)
    {
        PlatformUtil.CopyText(i18n.GetString(253));
        ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), i18n.GetString(254));
    }

    void Close(GameObject obj)
    {
        helpView.panel.Out();
		// The 0.2 s delay matches the panel's out animation. Invoke looks up the method by its
		// string name, so renaming CloseInvoke breaks the close.
		Invoke("CloseInvoke",0.2f);
    }
	
	protected void CloseInvoke ()
	{
		// Notifies the opener first, then removes this screen.
		delOnBack(null);
        Back(null);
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

    public static AbstractController Create(UIEventListener.VoidDelegate delOnBack)
    {
        GameObject obj = (GameObject)Instantiate(Resources.Load("Prefab/View/NewViewHelp"));
        Init(delOnBack);
        return obj.GetComponent<NewHelpController>();
    }

    void Feedback(GameObject button)
    {
    }

    private static void Init(UIEventListener.VoidDelegate del)
    {
        delOnBack = del;
    }

    public void OnRestorePurchasesFinished(string result)
    {
        // Shows the same toast whatever result string arrives.
        ToastWidget.Toast(i18n.GetString(288));
    }

    public void OnRestorePurchasesSuccess(string productId)
    {
        // Each product check runs on its own, and an id that matches none unlocks nothing. For
        // example, an id equal to PayPointInfo_APPSTORE[7] unlocks car 2, and index 19 unlocks all
        // paints.
        if (productId.Equals(PaymentSettings.PayPointInfo_APPSTORE[7]))
        {
            CarInfoManager.GetCarInfoById(2).UnlockCarImmediately(null);
        }
        if (productId.Equals(PaymentSettings.PayPointInfo_APPSTORE[8]))
        {
            CarInfoManager.GetCarInfoById(4).UnlockCarImmediately(null);
        }
        if (productId.Equals(PaymentSettings.PayPointInfo_APPSTORE[10]))
        {
            CarInfoManager.GetCarInfoById(7).UnlockCarImmediately(null);
        }
        if (productId.Equals(PaymentSettings.PayPointInfo_APPSTORE[13]))
        {
            CarInfoManager.GetCarInfoById(10).UnlockCarImmediately(null);
        }
        if (productId.Equals(PaymentSettings.PayPointInfo_APPSTORE[14]))
        {
            CarInfoManager.GetCarInfoById(11).UnlockCarImmediately(null);
        }
        if (productId.Equals(PaymentSettings.PayPointInfo_APPSTORE[15]))
        {
            CarInfoManager.GetCarInfoById(12).UnlockCarImmediately(null);
        }
        if (productId.Equals(PaymentSettings.PayPointInfo_APPSTORE[19]))
        {
            PaintInfoManager.UnlockAllImmediately(null);
        }
        if (productId.Equals(PaymentSettings.PayPointInfo_APPSTORE[20]))
        {
            CarInfoManager.GetCarInfoById(14).UnlockCarImmediately(null);
        }
        if (productId.Equals(PaymentSettings.PayPointInfo_APPSTORE[21]))
        {
            CarInfoManager.GetCarInfoById(15).UnlockCarImmediately(null);
        }
    }

	void Start ()
    {
	    UMengConstant.CheckFirstServiceView();
	}
}
