/*
 * Standard pause screen. The view's three buttons route to resume, restart and quit. Resume and
 * restart fire the resume hook and then call the race UI. Quit goes to the racing-select scene
 * after an exam-chapter race and to the level-select scene otherwise.
 */
using UnityEngine;

public class NewPauseController : AbstractController
{

    private NewPauseView pauseView;

    void Awake()
    {
        pauseView = GetComponent<NewPauseView>();
        pauseView.delResume = new UIEventListener.VoidDelegate(Resume);
        pauseView.delRestart = new UIEventListener.VoidDelegate(Restart);
        pauseView.delQuit = new UIEventListener.VoidDelegate(Quit);
    }

    public override void Back(GameObject button)
    {
        // Back resumes the race, just like the resume button.
        Resume(null);
    }

    public static AbstractController Create()
    {
        GameObject obj = (GameObject)Instantiate(Resources.Load("Prefab/View/NewViewPause"));
        return obj.GetComponent<NewPauseController>();
    }

    void Quit(GameObject button)
    {
        // The exam chapter returns to a different selection scene from the normal chapters.
        if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == ChapterInfoData.CHAPTER_EXAM)
        {
            SceneConstant.ShowCommonScene((int)SceneEnum.RacingSelecting);
        }
        else
        {
            SceneConstant.ShowCommonScene((int)SceneEnum.LevelSelecting);
        }
    }

    void Restart(GameObject button)
    {
        UMengConstant.Resume();
        RaceManager.instance.raceUI.RestartRace();
    }

    void Resume(GameObject button)
    {
        UMengConstant.Resume();
        RaceManager.instance.raceUI.ContinueRace();
    }

    void Start()
    {
        // Pushes this controller as a view and fires the pause hook.
        PushView(this);
        UMengConstant.Pause();
    }

    public override void Update()
    {
        base.Update();
    }
}
