/*
 * N2O pause screen. Create instantiates the prefab and passes the resume delegate to the view.
 * Start pushes this controller as a view and fires the pause hook, and Back resumes through that
 * same delegate.
 */
using UnityEngine;

public class NewN2OPauseController : AbstractController
{

    private NewN2OPauseView pauseView;

    void Awake()
    {
        pauseView = GetComponent<NewN2OPauseView>();
        pauseView.parentController = this;
    }

    public override void Back(GameObject button)
    {
        // Back has the same effect as pressing the resume button.
        pauseView.delResume(null);

    }

    public static AbstractController Create(UIEventListener.VoidDelegate delResume)
    {
        GameObject obj = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewN2OPause"));
        // Awake has already run during Instantiate, so pauseView is set when Init writes to it.
        obj.GetComponent<NewN2OPauseController>().Init(delResume);
        return obj.GetComponent<NewN2OPauseController>();
    }
    private void Init(UIEventListener.VoidDelegate delResume)
    {
        pauseView.delResume = delResume;
    }
    void Start()
    {
        PushView(this);
        UMengConstant.Pause();
    }

    public override void Update()
    {
        base.Update();
    }
}
