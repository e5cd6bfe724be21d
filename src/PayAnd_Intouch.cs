/// <summary>
/// The pay plugin: orders a pay point's product from the platform, which answers through
/// BuyInfoModel.OnPayResult.
/// </summary>
public class PayAnd_Intouch : AbstractPayPlugin
{
	/// <summary>
	/// The product code of a pay point, or "0000" for a point that has none.
	/// </summary>
	public string GetPayCode(int payPoint)
	{
		if (payPoint < 0 || payPoint >= PaymentSettings.PayPointInfo_APPSTORE.Length)
			return "0000";
		return PaymentSettings.PayPointInfo_APPSTORE[payPoint];
	}

	public override void Pay(int payPointNum)
	{
		PlatformUtil.Instance.Pay_Order(GetPayCode(payPointNum));
	}

	public override int HandleFailedCode(string code)
	{
		PlatformUtil.Instance.UMeng_OnEvent("PayFailed", code);
		return -1;
	}
}
