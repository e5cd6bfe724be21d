using UnityEngine;

/// <summary>
/// One pack of a coin or N2O shop: its name and price; a tap buys it through BuyInfoModel, and only a paid purchase
/// adds the pack's amount and calls onBuySuccess.
/// </summary>
public class ItemNewStoreGoodsWidget : AbstractWidget
{
	public UILabel labelName;
	public UILabel labelPrice;
	private AbstractController parent;
	private ShopInfo info;
	private UIEventListener.VoidDelegate onBuySuccess;

	/// <summary>
	/// The packs form a column 110 apart in the container.
	/// </summary>
	public static ItemNewStoreGoodsWidget Create(AbstractController parent, GameObject container, ShopInfo info, int index, UIEventListener.VoidDelegate onBuySuccess)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/Component/ItemNewStoreGoods"));
		go.transform.parent = container.transform;
		go.transform.localPosition = new Vector3(0f, -110f * index, 0f);
		go.transform.localScale = Vector3.one;
		ItemNewStoreGoodsWidget item = go.GetComponent<ItemNewStoreGoodsWidget>();
		item.Init(parent, info, index, onBuySuccess);
		return item;
	}

	/// <summary>
	/// Prices are kept in hundredths.
	/// </summary>
	public void Init(AbstractController parent, ShopInfo info, int index, UIEventListener.VoidDelegate onBuySuccess)
	{
		this.parent = parent;
		this.info = info;
		this.onBuySuccess = onBuySuccess;
		labelName.text = i18n.GetString(info.GoodNameId);
		labelPrice.text = (info.PharseCurrency / 100f).ToString();
		SetDelegate(Buy);
	}

	private void Buy(GameObject button)
	{
		BuyInfoModel.Buy(info.BuyInfo, parent, BuySuccess, null, false);
	}

	private void BuySuccess(string msg)
	{
		if (info.ShopType == ShopInfoManager.ShopType.SHOP_N2O)
		{
			GameSettings.AddCountN2O(info.GoodAmountOrId);
		}
		else
		{
			GameSettings.AddCountCoin(info.GoodAmountOrId);
		}
		if (null != onBuySuccess)
		{
			onBuySuccess(gameObject);
		}
	}
}
