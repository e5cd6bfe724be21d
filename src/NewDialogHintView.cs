/*
 * Shows a closable hint dialog with a scale-and-fade exit.
 */
using UnityEngine;

public class NewDialogHintView : AbstractView
{
   
    private CommonController commonController;
	public UITexture mask;
	public GameObject panMain;
	public UILabel content;
	public ImageButtonWidget btnClose;
	private bool scaleAble = true;
	
	public void InitDialog(CommonController commonController, UIEventListener.VoidDelegate delClose, string hint)
    {
        this.commonController = commonController;
		btnClose.SetDelegate( delClose);
		// The hint must be non-null, because it is dereferenced here.
		this.content.text = hint.ToString();
    }

	public void MoveOut()
	{
	    panMain.GetComponent<SwitchScaleWidget>().Out();
        // A new TweenAlpha fades the whole dialog from 1 to 0 over 0.2 s, in step with the panel's
        // scale-out.
        TweenAlpha tw = this.gameObject.AddComponent<TweenAlpha>();
        tw.from = 1.0f;
        tw.to = 0;
        tw.duration = 0.2f;
        tw.method = UITweener.Method.EaseOut;
    }
}
