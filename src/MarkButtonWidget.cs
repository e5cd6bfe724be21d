using UnityEngine;

public class MarkButtonWidget : ImageButtonWidget
{
	public UISprite icon ;
	public UILabel label ;
	
	public UILabel labelSub ;
	
	public ItemMarkCornerWidget markLabel ;
	
	void  Awake (){
		AdaptView();
	}

	public void SetIcon(string iconName)
	{
		icon.spriteName = iconName;
	}
	
	
	/// <summary>
	/// The int overloads look up the localized string by ID.
	/// </summary>
	public void SetLabel(int labelId)
	{
		SetLabel(i18n.GetString(labelId));
	}

	/// <summary>
	/// Sets the label.
	/// </summary>
	/// <param name="txt">Text.</param>
	public void SetLabel(string txt)
	{	
		label.text = txt;
	}
	
	public void SetLabelSub(int labelId)
	{
		SetLabelSub(i18n.GetString(labelId));
	}

	/// <summary>
	/// Sets the sub label.
	/// </summary>
	/// <param name="txt">Text.</param>
	public void SetLabelSub(string txt)
	{
		labelSub.text = txt;
	}
	
	/// <summary>
	/// Sets the mark value.
	/// </summary>
	/// <param name="val">Value.</param>
	public void SetMarkValue(int val)
	{
		// Zero or negative values hide the corner mark.
		if(val>0)
		{
			markLabel.Show();
			markLabel.SetValue(val);
		}
		else
		{
			markLabel.Hide();
		}
		
	}

    /// <summary>
    /// Empty override, so the base Start never runs here; AdaptView is called from Awake instead.
    /// </summary>
    public override void Start()
    {
    }
}
