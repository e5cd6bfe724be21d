/*
 * Base MonoBehaviour for UI controllers. Each instance keeps its own stack of child controllers
 * and pops the top one on Escape unless an object tagged ViewGuide exists. It also offers helpers
 * that toggle the LevelView on the UIRoot-tagged object and the shared CommonController. Popping
 * calls Back on the top controller, then removes it only when more than one entry remains and it
 * was not marked with Retain, so the bottom entry stays on the stack. Remove destroys this
 * GameObject; with isClean it destroys it immediately, then unloads unused assets and forces a
 * garbage collection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class AbstractController : MonoBehaviour
{

    public void Remove()
    {
        Remove(false);
    }

    public void Remove(bool isClean)
    {
        if (isClean)
        {
            Object.DestroyImmediate(gameObject);
            // Runs after DestroyImmediate, so assets referenced only by the destroyed object
            // already count as unused.
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }
        else
        {
            Object.Destroy(gameObject);
        }
    }

    public virtual void Back(GameObject button)
    {
    }

    public void DisableCarView()
    {
        CommonController commonController = SceneConstant.CommonController;
        if (null != commonController)
        {
            commonController.DisableView();
        }
    }

    public void DisableLevelView()
    {
        GameObject panRoot = GameObject.FindGameObjectWithTag("UIRoot");
        if (null != panRoot && null != panRoot.GetComponent<LevelView>())
        {
            panRoot.GetComponent<LevelView>().IsMoveable = false;
        }
    }

    public void EnableCarView()
    {
        CommonController commonController = SceneConstant.CommonController;
        if (null != commonController)
        {
            commonController.EnableView();
        }
    }

    public void EnableLevelView()
    {
        GameObject panRoot = GameObject.FindGameObjectWithTag("UIRoot");
        if (null != panRoot && null != panRoot.GetComponent<LevelView>())
        {
            panRoot.GetComponent<LevelView>().IsMoveable = true;
        }
    }

    public void HideLevelView()
    {
        // Does nothing while any object tagged ViewLevelDetail exists.
        if(null == GameObject.FindGameObjectWithTag("ViewLevelDetail"))
        {
            GameObject panRoot = GameObject.FindGameObjectWithTag("UIRoot");
            if (null != panRoot && null != panRoot.GetComponent<LevelView>())
            {
                panRoot.GetComponent<LevelView>().HidePanMain();
            }
        }
    }

    public bool IsNeedSwitchCarView()
    {
        GameObject panRoot = GameObject.FindGameObjectWithTag("UIRoot");
        return false;
    }

    public bool IsRetain()
    {
        return this.isRetain;
    }

    private void LateUpdate()
    {
    }

    /// <summary>
    /// Trailing null entries are dropped first; an empty list, or one holding only nulls, throws
    /// because index count - 1 becomes negative.
    /// </summary>
    public void PopView()
    {
        int count = this.viewList.Count;
        if (count > 0)
        {
            // Example: with [A, B, null], the null is dropped and B.Back runs. B is then removed
            // unless it is retained, leaving [A].
            while (null == this.viewList[count - 1])
            {
                this.viewList.RemoveAt(count - 1);
                count--;
            }
        }
        this.viewList[count - 1].Back(null);
        if ((count > 1) && !this.viewList[count - 1].IsRetain())
        {
            this.viewList.RemoveAt(count - 1);
        }
    }

    public void PushView(AbstractController view)
    {
        this.viewList.Add(view);
    }

    public void Retain()
    {
        this.isRetain = true;
    }

    public void ShowLevelView()
    {
        if(null == GameObject.FindGameObjectWithTag("ViewLevelDetail"))
        {
            GameObject panRoot = GameObject.FindGameObjectWithTag("UIRoot");
            if (null != panRoot && null != panRoot.GetComponent<LevelView>())
            {
                panRoot.GetComponent<LevelView>().ShowPanMain();
            }
        }
    }

    private void Awake()
    {
    }

    private void Start()
    {
    }

    public virtual void Update()
    {
        // Escape is ignored while the stack is empty, so PopView is never reached with a count of
        // zero.
        if (Input.GetKeyUp(KeyCode.Escape) && (this.viewList.Count > 0))
        {
            GameObject guide = GameObject.FindGameObjectWithTag("ViewGuide");
            if (null == guide)
            {
                this.PopView();
            }
         
        }
    }

    /// <summary>
    /// Set by Retain and never cleared in this class; PopView reads it through IsRetain.
    /// </summary>
    private bool isRetain;
    private List<AbstractController> viewList = new List<AbstractController>();

}
