using UnityEngine;

public class Payment
{
	public enum UMengPaySource
	{
		USER_Editor
	}

	public const int PAYMENT_WECHAT = 0;
	public const int PAYMENT_ALIPAY = 1;
	public const int PAYMENT_RONGBAO_CIMB = 2;
	public const int PAYMENT_RONGBAO_DBS = 3;

	private const string SMS_PAY_DISABLED = "sms_pay_disabled";

	// Money paid in this session, in hundredths, by the SMS plugin and by the third-party one.
	public static int CurrencyPayedBySMS;
	public static int CurrencyPayedBy3RD;

	public static int current3rdPayID = PAYMENT_ALIPAY;
	public static int CurrentPayWay;
	public static float DefaultWechatExchangeRate = 6.5f;
	public static AbstractPayPlugin PayPlugin = new PayAnd_Intouch();

	/// <summary>
	/// 1 when the server said this SIM cannot pay by SMS; kept, as the check runs once a day.
	/// </summary>
	public static int SMSPayDisabled
	{
		get { return PlayerPrefs.GetInt(SMS_PAY_DISABLED, 0); }
		set { PlayerPrefs.SetInt(SMS_PAY_DISABLED, value); }
	}

	public static string GetWMChannelID()
	{
		return PlatformUtil.Instance.Pay_GetWMChannelID();
	}

	public static bool HasRMBPayPoint(int shopInfoId)
	{
		return PaymentSettings.GetPayPointFromBuyID(shopInfoId) != -1;
	}

	public static bool IsRIAChannel()
	{
		return GetWMChannelID().StartsWith(RIA.CHANNEL_START);
	}

	/// <summary>
	/// The pay-way switch is offered when a third-party plugin differs from the platform's own.
	/// </summary>
	public static bool NeedChangePayWay()
	{
		return current3rdPayID != ShopInfoManager.savedPayWay;
	}

	public static void SetActivePlugin(int payWay)
	{
		if (PlatformUtil.Instance.Pay_SetActivePlugin(payWay))
			CurrentPayWay = payWay;
	}
}
