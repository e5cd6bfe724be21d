using UnityEngine;

/// <summary>
/// Runs a purchase: free goods succeed at once, coin goods succeed when the coins are there, and
/// money goods go through the active pay plugin, whose platform answers through OnPayResult.
/// </summary>
public class BuyInfoModel
{
	public delegate void VoidStringDelegate(string msg);

	private static BuyInfo payingInfo;
	private static VoidStringDelegate payingSuccess;
	private static UIEventListener.VoidDelegate payingError;

	/// <summary>
	/// onSuccess gets the good's description as its message; onError, which may be null, gets null.
	/// </summary>
	public static void Buy(BuyInfo info, AbstractController parent, VoidStringDelegate onSuccess, UIEventListener.VoidDelegate onError, bool confirm)
	{
		switch (info.Currency)
		{
		case Currency.NO_COST:
			onSuccess(info.Desc);
			break;
		case Currency.COIN:
			if (GameSettings.SubCountCoin(info.Price))
				onSuccess(info.Desc);
			else if (onError != null)
				onError(null);
			break;
		default:
			payingInfo = info;
			payingSuccess = onSuccess;
			payingError = onError;
			Payment.PayPlugin.Pay(info.PayPoint);
			break;
		}
	}

	/// <summary>
	/// The platform's answer to the pending money purchase: paid or not, with the plugin's code.
	/// </summary>
	public static void OnPayResult(string code, bool paid)
	{
		BuyInfo info = payingInfo;
		VoidStringDelegate success = payingSuccess;
		UIEventListener.VoidDelegate error = payingError;
		payingInfo = null;
		payingSuccess = null;
		payingError = null;
		if (info == null)
			return;
		if (paid && Payment.PayPlugin.HandleSuccessCode(code))
		{
			GameSettings.Charged();
			if (Payment.CurrentPayWay == ShopInfoManager.savedPayWay)
				Payment.CurrencyPayedBySMS += info.Price;
			else
				Payment.CurrencyPayedBy3RD += info.Price;
			success(info.Desc);
		}
		else
		{
			Payment.PayPlugin.HandleFailedCode(code);
			if (error != null)
				error(null);
		}
	}
}
