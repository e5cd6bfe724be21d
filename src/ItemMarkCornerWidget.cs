using UnityEngine;

/// <summary>
/// The number in a button's corner (MarkButtonWidget shows and hides it).
/// </summary>
public class ItemMarkCornerWidget : AbstractWidget
{
	public UILabel label;

	public void SetValue(int val)
	{
		label.text = val.ToString();
	}
}
