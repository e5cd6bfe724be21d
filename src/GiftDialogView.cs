/*
 * Fills the gift dialog's labels for one ShopInfoData entry. When the pay way matches the checked
 * value and the pay plugin returns a code other than "0000" for the gift's pay point, title,
 * description and prices come from the store products. Otherwise they come from the local ShopInfo
 * data. Either way, the coin and N2O lines show what the contents would cost when bought singly,
 * priced from entries 0 and 3.
 */
using UnityEngine;

public class GiftDialogView : AbstractView 
{
	private CommonController commonController;
	public LabelButtonWidget btnCancel;
	public LabelButtonWidget btnConfirm;
	public UILabel labelTitle;
	public UILabel labelDescription;
	public UILabel labelDiscount;
	public UILabel labelCoin;
	public UILabel labelN2O;
	public UILabel labelPriceOld;
	public UILabel labelPriceNow;
	public AudioClip soundObtain;

	private ShopInfo mGiftInfo;

	private GameObject parentPanel;


	public GameObject GetParentPanel()
	{
		return parentPanel;
	}

	public void InitDialog(int shopInfoID, UIEventListener.VoidDelegate delClose, GameObject parentPanel)
	{
        btnCancel.SetDelegate(delClose);
		// shopInfoID is used both as an index into ShopInfoData.datas and to look up the gift's
		// pay point.
		mGiftInfo = ShopInfoData.datas[shopInfoID];
		this.parentPanel = parentPanel;

		int nBuyPoint = PaymentSettings.GetPayPointFromBuyID(shopInfoID);
		// Fixed pay points whose products, info2 and info3, price coins and N2O in the store
		// branch.
		int nBuyPoint2 = 0;
		int nBuyPoint3 = 4;
		
		ProductInfo info1 = null;
		ProductInfo info2 = null;
		ProductInfo info3 = null;
		// -1 means the gift has no pay point, so the local prices are used.
		if (nBuyPoint != -1)
		{
			//通过第三方支付点 获得第三方的价格
			if (Payment.CurrentPayWay == 524288)
			{				
				string code1 = ((PayAnd_Intouch)Payment.PayPlugin).GetPayCode(nBuyPoint);
				string code2 = ((PayAnd_Intouch)Payment.PayPlugin).GetPayCode(nBuyPoint2);
				string code3 = ((PayAnd_Intouch)Payment.PayPlugin).GetPayCode(nBuyPoint3);
				if (!code1.Equals("0000"))
				{
					info1 = ProductInfoManager.GetInstance().GetProduct(code1);
					info2 = ProductInfoManager.GetInstance().GetProduct(code2);
					info3 = ProductInfoManager.GetInstance().GetProduct(code3);
				}
			}
		}

		// info1 stays null unless a store product was found, which selects the local-data branch.
		if (null == info1)
		{
			labelTitle.text = i18n.GetString(mGiftInfo.GoodNameId);
			labelDescription.text = i18n.GetString(mGiftInfo.DescId);
			
			if(i18n.CurrentLanguage != R.Language.CHINESE){
				//名字太长，并且位于左上角 不适合放置
				labelDescription.gameObject.SetActive(false);
			}
			
			if (mGiftInfo.Id == 73)
				btnCancel.SetLabel(520);
			else
				btnCancel.SetLabel(515);
			btnConfirm.SetLabel(514);

			// Value of the gift's coins at entry 0's rate, with PharseCurrency divided by 100 for
			// display. For example, if entry 0 costs 600 for 1000 coins, a 5000-coin gift shows
			// 600/100/1000*5000 = 30.
			float priceInGold01 = ((float)ShopInfoData.datas[0].PharseCurrency) / (100) / ShopInfoData.datas[0].GoodAmountOrId * mGiftInfo.GoodAmountOrId;
			float priceInGold02 = ((float)ShopInfoData.datas[3].PharseCurrency) / (100) / ShopInfoData.datas[3].GoodAmountOrId * mGiftInfo.GoodAmountOrId2;

			labelCoin.text = string.Format(i18n.GetString(511), mGiftInfo.GoodAmountOrId, priceInGold01);
			labelN2O.text = string.Format(i18n.GetString(511), mGiftInfo.GoodAmountOrId2, priceInGold02);

			labelDiscount.text = string.Format(i18n.GetString(327), mGiftInfo.Discount);

			// The undiscounted price is the current price divided by Discount, then divided by 10
			// for display; with no Discount it stays null. For example, a price of 600 with
			// Discount 5 gives 120, shown as 12.
			float? priceOld = mGiftInfo.Discount != null ? mGiftInfo.PharseCurrency / ((float)mGiftInfo.Discount) : (float?)null;
			labelPriceOld.text = string.Format(i18n.GetString(512), priceOld != null ? (((float)priceOld) / 10) : priceOld);
			// Uses the same pay-way test as above to decide whether to add the "USD " prefix.
			if (Payment.CurrentPayWay == 524288)
				labelPriceNow.text = string.Format(i18n.GetString(513), "USD " + mGiftInfo.PharseCurrency / 100f);
			else
				labelPriceNow.text = string.Format(i18n.GetString(513), mGiftInfo.PharseCurrency / 100f);
		}
		else
		{
			labelTitle.text = info1.Title;
			labelDescription.text = info1.Description;
			
			if(i18n.CurrentLanguage != R.Language.CHINESE){
				//名字太长，并且位于左上角 不适合放置
				labelDescription.gameObject.SetActive(false);
			}
			
			if (mGiftInfo.Id == 73)
				btnCancel.SetLabel(520);
			else
				btnCancel.SetLabel(515);
			btnConfirm.SetLabel(514);

			// Store prices from info2 and info3 are used without the division by 100 applied in
			// the local branch.
			float priceInGold01 = ((float)info2.PriceAmount) / ShopInfoData.datas[0].GoodAmountOrId * mGiftInfo.GoodAmountOrId;
			float priceInGold02 = ((float)info3.PriceAmount) / ShopInfoData.datas[3].GoodAmountOrId * mGiftInfo.GoodAmountOrId2;

			labelCoin.text = string.Format(i18n.GetString(511), mGiftInfo.GoodAmountOrId, priceInGold01);
			labelN2O.text = string.Format(i18n.GetString(511), mGiftInfo.GoodAmountOrId2, priceInGold02);

			labelDiscount.text = string.Format(i18n.GetString(327), mGiftInfo.Discount);

			// In the store branch the result is multiplied by 10 instead. For example, a price of
			// 6 with Discount 5 gives 1.2, shown as 12.
			double? priceOld = mGiftInfo.Discount != null ? info1.PriceAmount / ((float)mGiftInfo.Discount) : (double?)null;
			labelPriceOld.text = string.Format(i18n.GetString(512), priceOld != null ? (((double)priceOld) * 10) : priceOld);
			// The current price is the store's own formatted text.
			labelPriceNow.text = string.Format(i18n.GetString(513), info1.PriceWord);
		}
	}

	public ShopInfo CurrentGiftInfo
	{
		get { return mGiftInfo; }
	}
}
