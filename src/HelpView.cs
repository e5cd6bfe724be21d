/*
 * Builds the help text in Start by appending each entry's question and answer, each followed by a
 * newline. Because btnClose is bound to delBack only in Start, delBack must already be set by
 * then; HelpController's Awake sets it.
 */
using UnityEngine;

public class HelpView : AbstractView
{
	public GameObject itemGrid;
	public UILabel labelTitle;
	public UILabel labelHint;
	public ImageButtonWidget btnClose;

	public UIEventListener.VoidDelegate delBack;
	void Awake()
	{

	}

	void Start () {
        btnClose.SetDelegate(this.delBack);
		labelTitle.text = i18n.GetString( 349 );
		labelHint.text = string.Empty;
		for (int i = 0; i < HelpInfoData.datas.Length; ++i)
		{
			// Concatenates onto the label's current text on each pass, so entries appear in array
			// order.
			labelHint.text = string.Format("{0}{1}\n{2}\n", labelHint.text, i18n.GetString( HelpInfoData.datas[i].TxtQuestionId ), i18n.GetString( HelpInfoData.datas[i].TxtAnswerId ));
		}
	}

}
