/*
 * Labeled bar that shows a continuous value against a full value: the label shows the value as
 * text and the bar fill is val divided by fullVal. Two display modes share the width field. While
 * width stays at its initial -1, the UISlider value is set. Once ResetLength or
 * ResetLengthWithBack supplies a positive width, the slider component is disabled and the
 * foreground sprite's pixel width is set directly.
 */
using UnityEngine;

public class ProgressContinuousWidget : AbstractWidget
{
    private float fullVal;
    /// <summary>
    /// -1 means no fixed pixel width, which selects slider mode in SetValue and SetValueReverse.
    /// </summary>
    private int width = -1;
    public UILabel labelItem;
    public UILabel labelValue;
    public UISlider slider;
    public UISprite silderBack;
    public UISprite sliderFore;

    public float FullVal {
        get {
            return this.fullVal;
        }
        set {
            this.fullVal = value;
        }
    }

    private void Awake()
    {
        this.AdaptView();	
    }

    public void Init(string itemStr, float fullVal)
    {
        this.SetLabelItem(itemStr);
        this.FullVal = fullVal;
    }

    public void ResetLength(float fullVal, int width)
    {
        this.fullVal = fullVal;
        this.width = width;
        silderBack.width = width;
        slider.enabled = false;
    }

    /// <summary>
    /// Lets the background sprite be sized independently of the width used for the foreground fill.
    /// </summary>
    public void ResetLengthWithBack(float fullVal, int width, int backWidth)
    {
        this.fullVal = fullVal;
        this.width = width;
        silderBack.width = backWidth;
        slider.enabled = false;
    }
    public void SetLabelItem(string str)
    {
        this.labelItem.text = str;
    }

    /// <summary>
    /// The label shows fullVal scaled by percent, e.g. fullVal 200 and percent 0.25 show 50; the
    /// bar is set through the slider even in pixel width mode.
    /// </summary>
    public void SetPercent(float percent)
    {
        this.slider.value = percent;
        this.labelValue.text = (this.fullVal * percent).ToString();
    }

    public void SetValue(float val)
    {
        this.SetValue(val, null);
    }

    public void SetValue(float val, string format)
    {
        this.SetValue(val, 0f, format);
    }

    /// <summary>
    /// baseVal is added only to the displayed text, not to the bar: e.g. val 30, baseVal 10,
    /// fullVal 60 and width 300 show 40 and a 150-pixel fill.
    /// </summary>
    public void SetValue(float val, float baseVal, string format)
    {
        if (format == null)
        {
            this.labelValue.text = (val + baseVal).ToString();
        }
        else
        {
            this.labelValue.text = string.Format(format, val + baseVal);
        }

        if (null != this.slider)
        {
            if (width > 0)
            {
                this.sliderFore.width = (int)((val / this.fullVal) * width);
            }
            else
            {
                this.slider.value = val / this.fullVal;
            }
        }
    }

    /// <summary>
    /// Fills in reverse between fulBase and fullVal: e.g. fulBase 100, fullVal 20 and val 60 give
    /// (100 - 60) / (100 - 20) = 0.5, so lower values fill more.
    /// </summary>
    public void SetValueReverse(float val,float fulBase)
    {
        this.labelValue.text = val.ToString();
        if (null != this.slider)
        {
            if (width > 0)
            {
                this.sliderFore.width = (int)(((fulBase - val) /( fulBase- this.fullVal)) * width);
            }
            else
            {
                this.slider.value = (fulBase - val) / (fulBase - this.fullVal);
            }
        }
    }

    public override void Start()
    {
    }
}
