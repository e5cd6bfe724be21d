using UnityEngine;

/// <summary>
/// A button with a label and a foreground image (an icon such as the avatar or the medal).
/// </summary>
public class LabelButtonWidget : AbstractWidget
{
	public UILabel label;
	public UISprite imgFG;

	public void SetLabel(int labelId)
	{
		SetLabel(i18n.GetString(labelId));
	}

	public void SetLabel(string text)
	{
		label.text = text;
	}

	public void SetFGImg(string spriteName)
	{
		imgFG.spriteName = spriteName;
	}
}
