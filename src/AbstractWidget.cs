/*
 * Base NGUI widget that caches its GameObject and Transform on Start and then adapts itself to the
 * screen using the Constant ratios. AdaptView first scales the local position by the width and
 * height ratios. For a SwitchWidget with a fixed position, it instead moves to the widget's out
 * position and scales its fix position. It also scales anchor and drawer offsets by ratioChanged.
 * Then it either stretches the scale by both ratios or, when needScale is set, scales the object
 * and passes the result on to button-scale, tween and drawer components. SetDelegate stores the
 * click handler, so Disabled can clear it and Enabled can restore it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AbstractWidget : MonoBehaviour {
	
	[HideInInspector]
	public GameObject cachedGameObject;
	[HideInInspector]
	public Transform cachedTransform;
    private UIEventListener.VoidDelegate delClick;
    private bool isEnable = true;
    public bool needScale = false;  // needScale if the world size is grater than the view port screen 
    public bool needStretch = false;
    public bool needScaleByWidth = false;
	public bool needAdapt = true;

	public UIEventListener.VoidDelegate DelClick {
		get {
			return delClick;
		}
	}

	public bool IsEnable {
		get {
			return isEnable;
		}
		set {
			isEnable = value;
		}
	}

	public virtual void Start()
	{
		// The cached references are set only from Start onward; anything that reads them earlier
		// sees null.
		cachedGameObject = gameObject;
		cachedTransform = transform;
		// AdaptView multiplies the values already present, so running it twice would scale them
		// twice.
		AdaptView();
	}

	public void SetDelegate(UIEventListener.VoidDelegate delClick)
	{
		this.delClick = delClick;
		// Replaces any onClick already set on this object's listener rather than adding to it.
		UIEventListener.Get(gameObject).onClick = delClick;
	}

	public void Remove ()
	{
		Destroy(gameObject);
	}

    IEnumerator AsyncRemove()
    {
        yield return new WaitForEndOfFrame();
		Destroy(gameObject);
    }

	public void SetPos(Vector3 pos)
	{
		transform.localPosition = pos;
	}

	public void SetAlpha(float alpha)
	{
		// GetComponentsInChildren is called without includeInactive, so inactive children keep
		// their alpha.
		UIWidget [] list = gameObject.GetComponentsInChildren<UIWidget>();
		foreach (UIWidget ws in list)
		{
			ws.alpha = alpha;
		}
	}

	public virtual void Disabled()
	{
          // Only the listener is cleared; delClick is kept so Enabled can restore it.
          UIEventListener.Get(gameObject).onClick = null;
          isEnable = false;
	}

	public virtual void Enabled()
	{
        UIEventListener.Get(gameObject).onClick = delClick;
        isEnable = true;
	}

	public virtual void Show()
	{
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
	}

	public virtual void Hide()
	{
		if (gameObject.activeSelf)
		{
			gameObject.SetActive(false);
		}
	}

    public virtual void InView()
    {

    }

    public virtual void OutView()
    {

    }

	public void AdaptView()
	{
		if (needAdapt)
		{			
			SwitchWidget sw = gameObject.GetComponent<SwitchWidget>();
			// Example: with ratioWidth 1.5 and ratioHeight 1.2, position (100, 50, 0) becomes
			// (150, 60, 0).
			if (null==sw || !sw.isPosFix)
			{
				Vector3 pos = transform.localPosition;
				transform.localPosition = Vector3.Scale(pos, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
			}
			else if (sw.isPosFix)
			{
				transform.localPosition = sw.posOut;
				Vector3 tempPosition = sw.posFix;
				// posFix is rewritten in place on the SwitchWidget, so each AdaptView call scales
				// the stored value again.
				sw.posFix = Vector3.Scale(tempPosition, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
			}

			UIAnchor anchor = GetComponent<UIAnchor>();
			if (null!=anchor)
			{
				anchor.pixelOffset = Vector2.Scale(anchor.pixelOffset, new Vector2(Constant.ratioChanged, Constant.ratioChanged));
			}			

			DrawerAnimationWidget dw = GetComponent<DrawerAnimationWidget>();
			if (null!= dw)
			{
				dw.positionOffSetIn = Vector2.Scale(dw.positionOffSetIn, new Vector2(Constant.ratioChanged, Constant.ratioChanged));
				dw.positionOffSetOut = Vector2.Scale(dw.positionOffSetOut, new Vector2(Constant.ratioChanged, Constant.ratioChanged));
				if (dw.playOnStart)
				{
					// The drawer slides in only after its offsets are scaled, so it moves by the
					// adapted amounts.
					dw.In();
				}
			}
		}
		// needStretch takes precedence over needScale, and stretching ignores needScaleByWidth.
		if (needStretch)
		{
			transform.localScale = Vector3.Scale(transform.localScale, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
		}
		else if (needScale)
		{
			if (needScaleByWidth)
			{
				// Example: ratioWidth 1.5 turns scale (1, 1, 1) into (1.5, 1.5, 1), which keeps
				// the aspect.
				transform.localScale = Vector3.Scale(transform.localScale, new Vector3(Constant.ratioWidth, Constant.ratioWidth, 1));
			}

			SwitchScaleWidget sw = gameObject.GetComponent<SwitchScaleWidget>();
			// targetScale becomes the resting scale given to UIButtonScale: either the adapted
			// local scale or, for a scalable SwitchScaleWidget, its scaled in-scale.
			Vector3 targetScale = transform.localScale;
			if (null == sw || false == sw.scaleAble)
			{
				// A widget scaled by width keeps that scale alone.
				if (!needScaleByWidth)
					transform.localScale = Vector3.Scale(transform.localScale, new Vector3(Constant.ratioChanged,Constant.ratioChanged,1));
				targetScale = transform.localScale;
			}
			else
			{
				// The object starts at scaleOut, which is not scaled by the ratios; only scaleIn
				// is.
				transform.localScale = sw.scaleOut;
				sw.scaleIn = Vector3.Scale(sw.scaleIn,new Vector3(Constant.ratioChanged,Constant.ratioChanged,1));
				targetScale = sw.scaleIn;
			}
			
			UIButtonScale buttonScale = GetComponent<UIButtonScale>();
			if (buttonScale != null)
			{
				buttonScale.MScale = targetScale;	
				buttonScale.hover = Vector3.Scale(buttonScale.hover,new Vector3(Constant.ratioChanged,Constant.ratioChanged,1));
			}

            TweenScale tweenScale = GetComponent<TweenScale>();
            if (null != tweenScale)
			{
                tweenScale.from = Vector3.Scale(tweenScale.from, new Vector3(Constant.ratioChanged, Constant.ratioChanged, 1));
                tweenScale.to = Vector3.Scale(tweenScale.to, new Vector3(Constant.ratioChanged, Constant.ratioChanged, 1));
			}

			DrawerAnimationWidget dw = GetComponentInChildren<DrawerAnimationWidget>();
			if (null != dw)
			{
				// The child drawer's scale is set to the ratio outright rather than multiplied, so
				// any earlier scale on it is discarded.
				dw.gameObject.transform.localScale = new Vector3(Constant.ratioChanged, Constant.ratioChanged, 1);
			}
		}
	}

    public void ShowGuide(List<string> objNameList, int minDepth, int direction, int? tipId, UIEventListener.VoidDelegate delGuide)
    {
        ShowGuide(objNameList, minDepth, direction, tipId, delGuide, null);
    }

    public void ShowGuide(List<string> objNameList, int minDepth, int direction, int? tipId, UIEventListener.VoidDelegate delGuide, Vector3[] offset)
    {
        Vector3 widgetPos = transform.localPosition;
        int maxDepth = 0;
        Vector3 boundSize = new Vector3(5f, 5f, 0);
        UIWidget curWidget = null;
        foreach (UIWidget widget in gameObject.GetComponentsInChildren<UIWidget>())
        {
            if (objNameList == null || objNameList.Contains(widget.name))
            {
                // A null name list selects every child UIWidget. maxDepth starts at 0, so
                // curWidget stays null unless some raised depth is positive.
                widget.depth += minDepth;
                if (widget.depth > maxDepth)
                {
                    maxDepth = widget.depth;
                    curWidget = widget;
                }
            }
        }
        if (null != gameObject.GetComponent<BoxCollider>())
            boundSize = Vector3.Scale(gameObject.GetComponent<BoxCollider>().size, new Vector3(1.2f, 1.2f, 1.2f));
    }

    public void HideGuide(List<string> objNameList, int minDepth)
    {
    }

	public void HideGuideHint()
	{
	}
}
