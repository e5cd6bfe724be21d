/*
 * Opens the settings view from a prefab and closes it. Create loads the prefab and keeps the
 * caller's callback in a static field. The view's close delegate plays the panel's out animation
 * and, 0.2 seconds later, calls that callback and removes the controller.
 */
using UnityEngine;

public class NewSettingController : AbstractController
{
    NewSettingView settingView;

    static UIEventListener.VoidDelegate delUpdateUI;
	
	
    void Awake()
    {
        settingView = GetComponent<NewSettingView>();
        settingView.delClose = new UIEventListener.VoidDelegate(Close);
    }

    public override void Back(GameObject button)
    {
		Remove();
    }

    void Close(GameObject obj)
    {
        settingView.panel.Out();
        // The delay gives the out animation time to run before Remove.
        Invoke("CloseInvoke", 0.2f);
    }
    protected void CloseInvoke()
    {
        delUpdateUI(null);
        Back(null);
    }
    public static AbstractController Create(UIEventListener.VoidDelegate delUpdateUI)
    {
        GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/View/NewViewSetting"));
        Init(delUpdateUI);

		return go.GetComponent<NewSettingController>();		
    }
    
    private static void Init(UIEventListener.VoidDelegate delUpdate)
    {
        NewSettingController.delUpdateUI = delUpdate;
    }


    // Use this for initialization
    void Start()
    {
        UMengConstant.CheckFirstSettingView();
    }
}
