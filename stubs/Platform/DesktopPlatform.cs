// Stand-in for the phone SDKs behind PlatformInterface (system, UMeng analytics, billing, push, ads): the desktop
// answers fixed plain values, prints analytics events, pays nothing, restores nothing and has no ads.
using UnityEngine;
using UnityEngine.Advertisements;

public class DesktopPlatform : PlatformInterface
{
	/// <summary>Billing answers unpaid unless a test's own call sets this.</summary>
	public static bool PaySucceeds = false;

	/// <summary>What a video reports when shown; a test's own call may set another result.</summary>
	public static ShowResult VideoResult = ShowResult.Failed;

	/// <summary>The last text copied.</summary>
	public static string Clipboard;

	static void Print(string line) { Debug.Log("[platform] " + line); }

	// System
	public long Sys_ElapsedRealTime() { return (long)(Time.realtimeSinceStartup * 1000); }
	public void Sys_ShowTextEditor(int maxLength) { }
	public void Sys_Vibrate(int ms) { }
	public void Sys_CopyText(string text) { Clipboard = text; Print("copy " + text); }
	public void Sys_Comment() { }
	public void Sys_CallPhone(string number) { Print("call " + number); }
	public bool Sys_CheckAppInstalled(string packageName) { return false; }
	public string Sys_GetGSM() { return ""; }
	/// <summary>
	/// Fixed zeros here, where a phone reports its own MAC address and IMEI.
	/// </summary>
	public string Sys_GetMAC() { return "00:00:00:00:00:00"; }
	public string Sys_GetIMEI() { return "000000000000000"; }
	public string Sys_GetModel() { return "Desktop"; }
	public string Sys_GetIMSI() { return "000000000000000"; }
	public string Sys_GetSign() { return "desktop"; }
	public string Sys_GetVersionName() { return "1.0.0"; }

	// Analytics: one line each
	public void UMeng_OnEvent(string eventId, string label) { Print("event " + eventId + " " + label); }
	public void UMeng_StartLevel(string level) { Print("start level " + level); }
	public void UMeng_FinishLevel(string level) { Print("finish level " + level); }
	public void UMeng_FailLevel(string level) { Print("fail level " + level); }
	public void UMeng_SetPlayerLevel(int level) { Print("player level " + level); }
	public void UMeng_Pay(double money, double coin, int source) { Print("pay " + money + " " + coin); }
	public void UMeng_Pay(double money, string item, int number, double price, int source) { Print("pay " + money + " " + item); }
	public void UMeng_Buy(string item, int number, double price) { Print("buy " + item + " " + number); }
	public void UMeng_Use(string item, int number, double price) { Print("use " + item + " " + number); }
	public void UMeng_Bonus(string item, int num, double price, int trigger) { Print("bonus " + item + " " + num); }
	public void UMeng_ShowFeedBack() { Print("feedback"); }
	public void MM_OnEvent(string eventId, string label) { Print("event " + eventId + " " + label); }
	public string UMeng_GetConfigParams(string key) { return ""; }
	public void UMeng_FlushData() { }

	// Billing: every order is answered at once, unpaid unless PaySucceeds
	public void Pay_Order(string arg1, string arg2 = "", string arg3 = "", string arg4 = "")
	{
		Print("order " + arg1 + (PaySucceeds ? " paid" : " unpaid"));
		// The result goes back inside this call, with no purchase screen, where a phone's billing
		// SDK answers later, after the player has acted.
		BuyInfoModel.OnPayResult(arg1, PaySucceeds);
	}
	public int Pay_GetPluginID() { return 0; }
	public string Pay_GetWMChannelID() { return "57200000"; }
	public string Pay_GetProductInfo() { return ""; }
	public bool Pay_SetActivePlugin(int id) { return true; }
	public string Pay_GetUMengChannelID() { return "desktop"; }
	public string Pay_GetUMengMainChannelID() { return "desktop"; }
	public void Pay_RestorePurchases() { Print("restore purchases: none"); }
	public int Pay_GetActivePluginID() { return 0; }
	public void Pay_OnGamePause() { }
	public bool Pay_PostLog() { return false; }
	public bool Pay_Exit() { return false; }
	public string Pay_GetMissOrder() { return ""; }
	public bool Pay_getSettingSDKExit() { return false; }
	public bool Pay_getSettingMoreGames() { return false; }
	public void Pay_ShowMoreGames() { }
	public void Pay_Log(string tag, string msg) { Print(tag + " " + msg); }

	// Push
	public void Push_SetUserName(string name) { }
	public void Push_SetSigninType(string type) { }
	public void Push_SetSigninCount(int count) { }
	public void Push_SetArchiveIndex(int index) { }
	public void Push_SetNeedPush(bool needPush) { }
	public bool Push_LaunchedFromPush() { return false; }
	public void Push_Signin() { }

	// Ads: none
	public bool QX_HasBanner() { return false; }
	public bool QX_HasInterstitialGift() { return false; }
	public bool QX_HasMore() { return false; }
	public bool QX_HasNative() { return false; }
	public bool QX_HasVideo() { return false; }
	public void QX_HideBanner() { }
	public void QX_HideNative() { }
	public void QX_ShowBanner() { }
	public void QX_ShowInterstitial() { }
	public void QX_ShowInterstitial(string page) { }
	public void QX_ShowInterstitialGift() { }
	public void QX_ShowMore() { }
	public void QX_ShowNative() { }
	public void QX_ShowVideo(string placementId, ShowOptions options)
	{
		Print("video " + placementId + " " + VideoResult);
		// The callback runs at once with VideoResult and no ad plays, where Unity Ads calls it
		// only after the ad closes.
		options.resultCallback(VideoResult);
	}
}
