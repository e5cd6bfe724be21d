using UnityEngine;

/// <summary>
/// The platform the game runs on: the DesktopPlatform.
/// </summary>
public class PlatformUtil
{
	private static readonly PlatformInterface instance = new DesktopPlatform();

	public static PlatformInterface Instance
	{
		get { return instance; }
	}

	public static void CopyText(string text)
	{
		instance.Sys_CopyText(text);
	}

	/// <summary>
	/// Leaves through the SDK's exit, or quits when the SDK has none.
	/// </summary>
	public static void ExitExtra()
	{
		if (!instance.Pay_Exit())
			Application.Quit();
	}

	public static string GetChannelId()
	{
		return instance.Pay_GetUMengChannelID();
	}

	/// <summary>
	/// The online config's "online_demo_time", or 0 when it holds none.
	/// </summary>
	public static long GetOnlineDemoTime()
	{
		long time;
		long.TryParse(instance.UMeng_GetConfigParams("online_demo_time"), out time);
		return time;
	}

	public static string GetPhoneModel()
	{
		return instance.Sys_GetModel();
	}

	public static string GetVersionName()
	{
		return instance.Sys_GetVersionName();
	}

	public static bool NeedShowMoreGames()
	{
		return instance.Pay_getSettingMoreGames();
	}

	public static void ShowFeedBack()
	{
		instance.UMeng_ShowFeedBack();
	}

	public static void ShowMoreGames()
	{
		instance.Pay_ShowMoreGames();
	}
}
