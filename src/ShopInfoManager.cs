using System.Collections.Generic;
using UnityEngine;

public class ShopInfoManager
{
	public enum ShopType
	{
		SHOP_COIN,
		SHOP_N2O,
		SHOP_PAINT,
		SHOP_TICKET,
		SHOP_GIFT
	}

	/// <summary>
	/// The platform's own pay plugin (the SMS one), which the pay-way switch returns to.
	/// </summary>
	public static int savedPayWay;

	public static void Init()
	{
		savedPayWay = PlatformUtil.Instance.Pay_GetActivePluginID();
		Payment.CurrentPayWay = savedPayWay;
		OnSMSPayDisabledChanged();
	}

	/// <summary>
	/// The goods of one ShopType, named as its ToString gives, in id order.
	/// </summary>
	public static List<ShopInfo> GetShopInfoByShopType(string shopType)
	{
		List<ShopInfo> list = new List<ShopInfo>();
		foreach (ShopInfo info in ShopInfoData.datas)
		{
			if (info != null && info.ShopType.ToString() == shopType)
				list.Add(info);
		}
		return list;
	}

	/// <summary>
	/// The saved pay way, or the server's word that SMS pay is off, selects the third-party plugin.
	/// </summary>
	public static void OnSMSPayDisabledChanged()
	{
		Payment.SetActivePlugin(Payment.SMSPayDisabled == 1 || GameSettings.PayWay == 1 ? Payment.current3rdPayID : savedPayWay);
	}

	public static void PreparePayChannel()
	{
		PlatformUtil.Instance.Pay_Log("PayChannel", "prepare " + Payment.current3rdPayID);
	}

	public static void RestorePayChannel()
	{
		PlatformUtil.Instance.Pay_Log("PayChannel", "restore " + savedPayWay);
	}
}
