/*
 * Drives the loading screen: on start it records a first launch time if none exists, plays a
 * loading sound, begins loading the main scene asynchronously and shows its progress as a
 * percentage through PreloadView. It also reads game settings and asks the platform to restore
 * purchases. It queries the server on whether SMS payment is supported, unless a successful check
 * is already recorded for today's date, and flips the local SMS pay flag when the answer
 * disagrees. The async operation field is shared by the load coroutine and Update, and both push
 * progress to the view.
 */
using System.Collections;
using UnityEngine;
using fastJSON;

public class PreloadController : AbstractController
{
    private PreloadView preloadView;
    private string scene2Load;

    public PreloadController()
    {
    }

    private void Awake()
    {
        this.preloadView = base.GetComponent<PreloadView>();
    }

    public override void Back(GameObject button)
    {
    }

    /// <summary>
    /// PlayerPrefs key holding the short date string of the last successful SMS support check; it
    /// reads as empty when none has been recorded.
    /// </summary>
    private const string KEY_SCHECK_SMSSUPPORT_DATE = "CHECK_SMSSUPPORT_DATE";
    public static string LastCheckSmsSupportDay
    {
        get { return PlayerPrefs.GetString(KEY_SCHECK_SMSSUPPORT_DATE, string.Empty); }
        set { PlayerPrefs.SetString(KEY_SCHECK_SMSSUPPORT_DATE, value); }
    }

    private void CheckSMSPayDisabled()
    {
        // Dates are compared as text, so a check recorded earlier today skips the query, and the
        // match depends on the device's current short date format.
        string day = System.DateTime.Now.ToShortDateString();
        Debug.Log("CheckSMSPayDisabled ==" + day + " = " + LastCheckSmsSupportDay);

        if (day == LastCheckSmsSupportDay)
        {
            Debug.Log("CheckSMSPayDisabled ==" + day);
            return;
        }

        RequestSmsSupport rsp = new RequestSmsSupport
        {
            activePluginId = ShopInfoManager.savedPayWay,
            pluginId = PlatformUtil.Instance.Pay_GetPluginID(),
            imsi = PlatformUtil.Instance.Sys_GetIMSI(),
            protocolVer = 1,
        };
        OnlineController.Instance.QuerySmsSupport(rsp, OnSMSSupportCallback);
    }

    /// <summary>
    /// Runs once per controller because of isLoaded. When called from Start, the coroutine has only
    /// reached its first yield, so async is still null here and loadScene sets the activation flag
    /// itself.
    /// </summary>
    protected void LoadData()
    {
        if (!this.isLoaded)
        {
            this.isLoaded = true;
            GameSettings.LoadData();
            if (async != null)
            {
                async.allowSceneActivation = true;
            }
            CheckSMSPayDisabled();
        }
    }

    /// <summary>
    /// Waits until the end of the frame before starting the async load of scene2Load, then reports
    /// progress until it reaches 0.9; Update also reports progress every frame from the same
    /// operation.
    /// </summary>
    private IEnumerator loadScene()
    {
        yield return new WaitForEndOfFrame();
        async = Application.LoadLevelAsync(scene2Load);
        async.allowSceneActivation = true;
        while (async.progress < 0.9f)
        {
            preloadView.RefreshProgress((int)(async.progress * 100));
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// Leaves the stored check day untouched when there is no response, so the next run queries
    /// again.
    /// </summary>
    public void OnSMSSupportCallback(object req, object res, int error)
    {
        if (res == null)
        {
            Debug.Log("OnUpdateAllCallback error!");
            return;
        }

        ResponseSmsSupport resp = res as ResponseSmsSupport;
        RequestSmsSupport request = req as RequestSmsSupport;

        if (resp != null)
        {
            // The day is recorded only after a typed response. SMSPayDisabled 0 counts as
            // supported, and 1 - x swaps 0 and 1: e.g. disabled 1 with support true becomes 0 and
            // ShopInfoManager is notified.
            LastCheckSmsSupportDay = System.DateTime.Now.ToShortDateString();
            bool isSMSSupported = Payment.SMSPayDisabled == 0;
            if (isSMSSupported != resp.support)
            {
                Payment.SMSPayDisabled = 1 - Payment.SMSPayDisabled;
                ShopInfoManager.OnSMSPayDisabledChanged();
            }
        }
    }

    private void Start()
    {
        GameSettings.LoadData();
        if (string.IsNullOrEmpty(GameSettings.FirstLaunchTime))
        {
            // Ticks since DateTime's zero point, converted to seconds with a fraction and stored
            // as text, only when no first launch time exists yet.
            System.TimeSpan t = new System.TimeSpan(System.DateTime.Now.Ticks);
            GameSettings.FirstLaunchTime = t.TotalSeconds.ToString();
        }
        AudioUtil.PlaySoundEffect(this.preloadView.soundLoading);
        this.scene2Load = "MainScene";
        base.StartCoroutine(loadScene());
        this.LoadData();
        PlatformUtil.Instance.Pay_RestorePurchases();
    }

    public override void Update()
    {
        GameSettings.CheckGravitySensor();
        if (this.async != null)
        {
            // Until the load starts, async is null and the last progress value (initially 0) is
            // shown; e.g. progress 0.45 shows 45%.
            this.progress = (int)(this.async.progress * 100);
        }
        this.preloadView.RefreshProgress(this.progress);
    }

    private AsyncOperation async;
    private int progress;
    private bool isLoaded;
}
