/*
 * Handles the gift purchase dialog. Awake binds the confirm button so that pressing it passes the
 * gift shown by GiftDialogView to BuyInfoModel.Buy, with GetGift as the success callback. GetGift
 * plays a sound, marks the gift as got, adds its coins and N2O, shows a toast, calls the optional
 * handler and removes the dialog. The view's InitDialog must run before confirm, because
 * CurrentGiftInfo is null until then.
 */
using UnityEngine;

public class GiftDialogController : AbstractController 
{
	private GiftDialogView dialogView;
	private UIEventListener.VoidDelegate onGiftGot;

	void Awake()
	{
		dialogView = GetComponent<GiftDialogView>();
		dialogView.btnConfirm.SetDelegate( this.BuyGiftConfirm );
	}

	public override void Back (GameObject button)
	{
		Remove();
	}

	void BuyGiftConfirm(GameObject go)
	{
		BuyInfoModel.Buy(dialogView.CurrentGiftInfo.BuyInfo, this, GetGift, null, false);
	}

	public void GetGift(string msg)
	{
		ShopInfo si = dialogView.CurrentGiftInfo;
		AudioUtil.PlaySoundEffect(dialogView.soundObtain);
		si.IsGot = true;
		GameSettings.AddCountCoin( si.GoodAmountOrId );
        GameSettings.AddCountN2O( si.GoodAmountOrId2 );
        // Replaces the incoming msg with the gift's hint text, formatted with the coin and N2O
        // amounts.
        msg = string.Format(i18n.GetString( si.HintId ), si.GoodAmountOrId, si.GoodAmountOrId2);
        ToastWidget.Toast(dialogView.GetParentPanel(), msg);
        // The handler is optional and is invoked only if SetOnGiftGotHandler supplied one.
        if (onGiftGot != null)
        {
            onGiftGot.Invoke(null);
        }
		Remove();
	}

	public void SetOnGiftGotHandler(UIEventListener.VoidDelegate onGot)
	{
		this.onGiftGot = onGot;
	}

}
