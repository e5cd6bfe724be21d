/*
 * Groups the game's native platform calls behind one interface: system and device queries,
 * analytics and level events, payment and SDK plugin control, push-notification settings, and
 * banner, interstitial, native and video ad display. It holds no code or state, so each behaviour
 * and any call order come from the implementing class. The only outside type it needs is
 * ShowOptions from Unity's advertisement namespace, which the video call takes.
 */
using UnityEngine.Advertisements;

public interface PlatformInterface
{
	#region 普通平台方法
	// 系统
	long Sys_ElapsedRealTime();
	void Sys_ShowTextEditor(int maxLength);
	void Sys_Vibrate(int ms);
	void Sys_CopyText(string text);
	void Sys_Comment();
	void Sys_CallPhone(string number);
	bool Sys_CheckAppInstalled(string packageName);
	string Sys_GetGSM();
	string Sys_GetMAC();
	string Sys_GetIMEI();
	string Sys_GetModel();
	string Sys_GetIMSI();
	string Sys_GetSign();
    string Sys_GetVersionName();

    // UMeng统计
    void UMeng_OnEvent(string eventId, string label);
	void UMeng_StartLevel(string level);
	void UMeng_FinishLevel(string level);
	void UMeng_FailLevel(string level);
	void UMeng_SetPlayerLevel(int level);
	/// <summary>
	/// Two UMeng_Pay overloads: one takes money, coin and source, and the other adds an item, a
	/// number and a unit price.
	/// </summary>
	void UMeng_Pay(double money, double coin, int source);
	void UMeng_Pay(double money, string item, int number, double price, int source);
	void UMeng_Buy(string item, int number, double price);
	void UMeng_Use(string item, int number, double price);
	void UMeng_Bonus(string item, int num, double price, int trigger);
	void UMeng_ShowFeedBack();
	void MM_OnEvent(string eventId, string label);
	string UMeng_GetConfigParams(string key);
	void UMeng_FlushData();
    //支付
    void Pay_Order(string arg1, string arg2 = "", string arg3 = "", string arg4 = "");
    int Pay_GetPluginID();
    string Pay_GetWMChannelID();
    string Pay_GetProductInfo();
    bool Pay_SetActivePlugin(int id);
    string Pay_GetUMengChannelID();
    string Pay_GetUMengMainChannelID();
    void Pay_RestorePurchases();
    int Pay_GetActivePluginID();
    void Pay_OnGamePause(); //SDK监听游戏暂停接口
    bool Pay_PostLog();
    bool Pay_Exit(); //SDK退出接口
    string Pay_GetMissOrder();
    bool Pay_getSettingSDKExit();
    bool Pay_getSettingMoreGames();
    void Pay_ShowMoreGames();
    void Pay_Log(string tag, string msg);

	//推送
	void Push_SetUserName(string name);
	void Push_SetSigninType(string type);
	void Push_SetSigninCount(int count);
	void Push_SetArchiveIndex(int index);
	void Push_SetNeedPush(bool needPush);
	bool Push_LaunchedFromPush();
	void Push_Signin();

	//激励视频相关
	bool QX_HasBanner();
	bool QX_HasInterstitialGift();
	bool QX_HasMore();
	bool QX_HasNative();
	bool QX_HasVideo();
	void QX_HideBanner();
	void QX_HideNative();
	void QX_ShowBanner();
	void QX_ShowInterstitial();
	/// <summary>
	/// An implementation must provide both interstitial overloads, with and without a page string.
	/// </summary>
	void QX_ShowInterstitial(string page);
	void QX_ShowInterstitialGift();
	void QX_ShowMore();
	void QX_ShowNative();
	void QX_ShowVideo(string placementId, ShowOptions options);
	#endregion
}
