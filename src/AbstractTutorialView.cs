/*
 * Base class for tutorial steps shown during a race. Show activates the step and the
 * TutorialController camera and counts each showing in PlayerPrefs under the GameObject's name.
 * Unless needSuspend is false, it suspends the race manager while the step is visible. A step that
 * has already been shown once goes straight to the controller's next step. Subclasses highlight a
 * button by raising every child widget's depth by 500 and attaching an instantiated selector
 * effect, and they undo this with the matching unlight call, which lowers the same depths by 500.
 */
using UnityEngine;

public abstract class AbstractTutorialView : MonoBehaviour
{
    public float showDistance;
    protected TutorialController tc;
    public bool isVisible;
    protected HilightWidget selectorLeft;
    protected HilightWidget selectorRight;
    protected float startTime;
    private GameObject objGame;
    protected bool needSuspend = true;

    protected bool CheckPasstime(float time)
    {
        // True once more than the given number of real-time seconds has passed since the last
        // visible Show. Real time is used, not scaled game time.
        return Time.realtimeSinceStartup - startTime > time;
    }

    public virtual void Continue()
    {
    }

    protected HilightWidget HilightButton(RaceUI_ButtonX btn, HilightWidget.MsgPosition position, int msg, UIEventListener.BoolDelegate hdlr)
    {
        btn.EnablePressScale = false;
        HilightWidget widgetEffect = HilightSelectorObject(btn.cachedGameObject, position, msg);
        widgetEffect.SetPressedHandler(hdlr);
        return widgetEffect;
    }

    /// <summary>
    /// Static, so it is shared by all instances and overwritten by every highlight or unlight call;
    /// it holds only the latest call's widgets.
    /// </summary>
    private static UIWidget[] hiliWidgets;
    public HilightWidget HilightSelectorObject(GameObject go, HilightWidget.MsgPosition position, int msg)
    {
        hiliWidgets = go.GetComponentsInChildren<UIWidget>();
        // UnlightSelectorObject subtracts the same 500, so highlight and unlight must be paired or
        // the depths drift.
        int delta = 500;
        for (int i = 0; i < hiliWidgets.Length; i++)
        {
            UIWidget widget = hiliWidgets[i];
            widget.depth += delta;
        }
        // Needs tc, which Show sets, because the effect prefab comes from the controller.
        GameObject goEffect = Instantiate(tc.effectButtonSelected) as GameObject;
        Transform tfEffect = goEffect.transform;
        tfEffect.parent = go.transform;
        Vector3 zero = Vector3.zero;
        tfEffect.localEulerAngles = zero;
        tfEffect.localPosition = zero;
        tfEffect.localScale = Vector3.one;
        HilightWidget widgetEffect = goEffect.GetComponent<HilightWidget>();
        widgetEffect.SetMessage(i18n.GetString(msg), position);
        return widgetEffect;
    }

    /// <summary>
    /// Check if this tutorial should show.
    /// 
    /// Note that it should not use guideLevel. TutorialController will do it for us.
    /// </summary>
    /// <returns></returns>
    public virtual bool NeedShow()
    {
        // ShowCount is 0 only before the first visible Show of a GameObject with this name.
        return ShowCount == 0;
    }

    public virtual void OnScreenClicked(GameObject go)
    {
    }

    public virtual void Show(TutorialController controller, bool show)
    {
        tc = controller;
        // skips this tutorial on the second time
        if (show && !NeedShow())
        {
            // Runs before anything is activated, so a skipped step changes neither the camera nor
            // the race.
            StepDone();
            return;
        }

        tc.cameraObject.SetActive(show);
        gameObject.SetActive(show);
        isVisible = show;

        if (show)
        {
            startTime = Time.realtimeSinceStartup;
            // Counted on every visible Show, so the default NeedShow returns false from the second
            // time on.
            ++ShowCount;
            if (needSuspend)
            {
                tc.raceMgr.Suspend();
            }
        }
        else
        {
            if (needSuspend)
            {
                tc.raceMgr.Continue();
            }
        }
    }

    public void StepDone()
    {
        tc.Switch2NextStep();
    }

    public virtual void Suspend()
    {
    }

    public virtual bool SuspendBeforePreview()
    {
        return false;
    }

    protected GameObject cachedGameObject
    {
        get
        {
            if (objGame == null)
            {
                objGame = gameObject;
            }
            return objGame;
        }
    }

    protected void UnlightButton(RaceUI_ButtonX btn, HilightWidget effectObject)
    {
        btn.EnablePressScale = true;
        // Any effect other than selectorLeft clears selectorRight, including null.
        if(effectObject == selectorLeft)
        {
            selectorLeft = null;
        }
        else
        {
            selectorRight = null;
        }
        UnlightSelectorObject(btn.cachedGameObject, effectObject);
    }

    public void UnlightSelectorObject(GameObject go, HilightWidget effectObject)
    {
        if (effectObject != null)
        {
            // Child depths are restored whether or not an effect object was given.
            Destroy(effectObject.gameObject);
        }
        hiliWidgets = go.GetComponentsInChildren<UIWidget>();
        int delta = -500;
        for (int i = 0; i < hiliWidgets.Length; i++)
        {
            UIWidget widget = hiliWidgets[i];
            widget.depth += delta;
        }
    }

    protected int ShowCount
    {
        get
        {
            // Keyed by the GameObject name, so views that share a name share one count, and the
            // count persists in PlayerPrefs.
            return PlayerPrefs.GetInt(cachedGameObject.name, 0);
        }
        set
        {
            PlayerPrefs.SetInt(cachedGameObject.name, value);
        }
    }

}
