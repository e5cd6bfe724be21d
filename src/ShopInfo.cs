using UnityEngine;

/// <summary>
/// One shop good. GoodAmountOrId is the coins or N2O a pack gives (a gift gives both, the N2O in
/// GoodAmountOrId2); PharseCurrency is its price, money in hundredths or coins; Discount is the
/// share of the old price paid, in tenths (3 = 30 %), or null.
/// </summary>
public class ShopInfo
{
	private const string SHOP_GOT = "ShopGot";

	private int mId;
	private ShopInfoManager.ShopType mShopType;
	private int mGoodNameId;
	private int mDescId;
	private int mHintId;
	private int mGoodAmountOrId;
	private int mGoodAmountOrId2;
	private Currency mCurrency;
	private int mPharseCurrency;
	private float? mDiscount;
	private BuyInfo mBuyInfo;

	public ShopInfo(int id, ShopInfoManager.ShopType shopType, int goodNameId, int descId, int hintId,
					int goodAmountOrId, int goodAmountOrId2, Currency currency, int pharseCurrency, float? discount)
	{
		mId = id;
		mShopType = shopType;
		mGoodNameId = goodNameId;
		mDescId = descId;
		mHintId = hintId;
		mGoodAmountOrId = goodAmountOrId;
		mGoodAmountOrId2 = goodAmountOrId2;
		mCurrency = currency;
		mPharseCurrency = pharseCurrency;
		mDiscount = discount;
		mBuyInfo = NewBuyInfo();
	}

	/// <summary>
	/// A copy with its own BuyInfo, so the copy's name and description can be changed alone.
	/// </summary>
	public ShopInfo(ShopInfo other)
		: this(other.mId, other.mShopType, other.mGoodNameId, other.mDescId, other.mHintId,
			   other.mGoodAmountOrId, other.mGoodAmountOrId2, other.mCurrency, other.mPharseCurrency, other.mDiscount)
	{
	}

	private BuyInfo NewBuyInfo()
	{
		BuyInfo info = new BuyInfo(mCurrency, mId, i18n.GetString(mGoodNameId), 1, mPharseCurrency, PaymentSettings.GetPayPointFromBuyID(mId));
		info.Desc = i18n.GetString(mHintId);
		return info;
	}

	public int Id { get { return mId; } }

	public ShopInfoManager.ShopType ShopType { get { return mShopType; } }

	public int GoodNameId { get { return mGoodNameId; } }

	public int DescId { get { return mDescId; } }

	public int HintId { get { return mHintId; } }

	public int GoodAmountOrId { get { return mGoodAmountOrId; } }

	public int GoodAmountOrId2 { get { return mGoodAmountOrId2; } }

	public int PharseCurrency { get { return mPharseCurrency; } }

	public float? Discount { get { return mDiscount; } }

	public BuyInfo BuyInfo { get { return mBuyInfo; } }

	/// <summary>
	/// Kept in PlayerPrefs, so a gift pack bought once stays bought.
	/// </summary>
	public bool IsGot
	{
		get { return PlayerPrefs.GetInt(SHOP_GOT + mId, 0) == 1; }
		set { PlayerPrefs.SetInt(SHOP_GOT + mId, value ? 1 : 0); }
	}
}
