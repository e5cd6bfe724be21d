/*
 * Describes one car paint: its colors and texture names from the constructor, its shop good, and
 * whether it is still locked. The lock state is read from PlayerPrefs at construction and written
 * there by UnlockPaintImmediately. That method runs either as the success callback of the purchase
 * UnlockPaint starts or when called directly. delUpdateUI stops a second purchase from starting
 * while one is pending, and it is cleared on failure or after success.
 */
using UnityEngine;
public class PaintInfo
{
    /// <summary>
    /// Prefix of the PlayerPrefs key, to which the paint id is appended, so paint 7 uses
    /// PaintUnlocked7.
    /// </summary>
    private const string PAINT_UNLOCKED = "PaintUnlocked";
    private int mId;
    private int mGID;
    private int mCarId;
    private int mPaintNameStringId;
    private int mShopInfoId;
    private Color mColorBlock;
    private string	mMatMatelPic;
    private Color mMatelColor1;
    private Color mMatelColor2;
    private string	mMatGlassPic;
    private Color mGlassColor1;
    private Color mGlassColor2;
    private bool bIsLocked;

    private ShopInfo mShopInfo;

    public PaintInfo(int id, int gid, int carId, int paintNameStringId,
                      int colorBlockR, int colorBlockG, int colorBlockB,
                      int matel1R, int matel1G, int matel1B,
                      int matel2R, int matel2G, int matel2B,
                      string matelPic,
                      int glass1R, int glass1G, int glass1B,
                      int glass2R, int glass2G, int glass2B,
                      string glassPic, int shopId)
	{
		mId = id;
		mGID = gid;
		mCarId = carId;
		mPaintNameStringId = paintNameStringId;
		// Channels arrive as 0 to 255 and are scaled to 0 to 1: 255 gives 1.0 and 128 about 0.502.
		// The three-argument Color leaves alpha at 1.
		mColorBlock = new Color(colorBlockR / 255.0f, colorBlockG / 255.0f, colorBlockB / 255.0f);

		mMatelColor1 = new Color(matel1R / 255.0f, matel1G / 255.0f, matel1B / 255.0f);
		mMatelColor2 = new Color(matel2R / 255.0f, matel2G / 255.0f, matel2B / 255.0f);
		mMatMatelPic	= matelPic;

		mGlassColor1 = new Color(glass1R / 255.0f, glass1G / 255.0f, glass1B / 255.0f);
		mGlassColor2 = new Color(glass2R / 255.0f, glass2G / 255.0f, glass2B / 255.0f);
		mMatGlassPic = glassPic;
		mShopInfoId = shopId;

        // An absent key reads as 0, so a paint counts as locked until it has been unlocked once.
        bIsLocked = PlayerPrefs.GetInt(PAINT_UNLOCKED + mId, 0) == 0;
	}

	public int Id
	{
		get { return mId; }

	}

	public int GID
	{
		get { return mGID; }
	}

	public int CarId
	{
		get { return mCarId; }
	}

	public string PaintName
	{
        get { return i18n.GetString(mPaintNameStringId); }
	}

    public int GoodID
    {
        get { return mShopInfoId; }
    }

	public Color ColorBlock
	{
		get { return mColorBlock; }
	}

	public Color MatelColor1
	{
        get { return mMatelColor1; }
	}

	public Color MatelColor2
	{
        get { return mMatelColor2; }
	}

	public string MatelPic
	{
		get { return mMatMatelPic; }
	}

	public Color GlassColor1
	{
		get { return mGlassColor1; }
	}

	public Color GlassColor2
	{
		get { return mGlassColor2; }
	}

	public string GlassPic
	{
        get { return mMatGlassPic; }
	}

    UIEventListener.VoidDelegate delUpdateUI = null;

    void UnlockFail(GameObject obj)
    {
        if (delUpdateUI != null)
            delUpdateUI = null;
    }

    public void UnlockPaint(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess)
    {
        // While a purchase is pending, delUpdateUI is set, so another call starts nothing.
        if (delUpdateUI == null)
        {
            delUpdateUI = delAfterSuccess;
            // The ShopInfo getter builds the good, named after this car and paint.
            BuyInfoModel.Buy(ShopInfo.BuyInfo, parent, UnlockPaintImmediately, UnlockFail, false);
        }
    }

    public void UnlockPaintImmediately(string msg)
    {
        UMengConstant.CheckFirstCarPaintView();
        if (msg != null)
            ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
        bIsLocked = false;
        PlayerPrefs.SetInt(PAINT_UNLOCKED + mId, 1);

        if (delUpdateUI != null)
        {
            delUpdateUI(null);
            delUpdateUI = null;
        }
    }

    public bool IsLocked
    {
        get
        {
            // A good whose currency is NO_COST never counts as locked, whatever the stored flag
            // says; each call builds a new ShopInfo.
            return bIsLocked && ShopInfo.BuyInfo.Currency != Currency.NO_COST;
        }
    }


    public ShopInfo ShopInfo
    {
        get
        {
            // A new ShopInfo is built on every access, so its name and description strings are
            // looked up and formatted again each time.
            mShopInfo = new ShopInfo(ShopInfoData.datas[mShopInfoId]);
            mShopInfo.BuyInfo.Name = string.Format(i18n.GetString(mShopInfo.GoodNameId), CarInfoManager.GetCarInfoById(mCarId).CarName + PaintName);
            mShopInfo.BuyInfo.Desc = string.Format(i18n.GetString(mShopInfo.HintId), CarInfoManager.GetCarInfoById(mCarId).CarName + PaintName);
            return mShopInfo;
        }
    }
}
