/*
 * Holds the PlayerPrefs keys and constants of the online features, plus typed helpers around
 * PlayerPrefs that use null for a missing value. The readers turn a missing key into null, and the
 * writers skip null, so writing null never removes or overwrites a stored value.
 */
using UnityEngine;

public class OnlineSettings
{
    /// <summary>
    /// This is the sentinel default for GetInt: a key that is absent, or that holds exactly this
    /// number, reads as null.
    /// </summary>
    private const int NOT_EXISTS = -100000000;

    public const int WEALTH_RATIO_CAR   = 1;
    public const int WEALTH_RATIO_PAINT = 1;
    public const int WEALTH_RATIO_COIN  = 1;
    public const int WEALTH_RATIO_N2O   = 1;

    public const int MAX_PAINT_COUNT = 1000;

    public const string COL_HILI_COLOR   = "[FFFF00]";
    public const string COL_HEADER_COLOR = "[949494]";

    public const string KEY_USER_STATUS   = "OL_STATUS";
    public const string KEY_USERID        = "OL_USERID";
    public const string KEY_USERNAME      = "OL_USERNAME";
    public const string KEY_USERICON      = "OL_ICON";
    public const string KEY_IMEI          = "OL_IMEI";
    public const string KEY_IMSI          = "OL_IMSI";
    public const string KEY_SKILLPOINT    = "OL_SKILLPOINT";
    public const string KEY_STARCOUNT     = "OL_STARCOUNT";
    public const string KEY_EXAMPASSCOUNT = "OL_EXAMPASSCOUNT";
    public const string KEY_CARIDS        = "OL_CARIDS";
    public const string KEY_COINCOUNT     = "OL_COINCOUNT";
    public const string KEY_N2OCOUNT      = "OL_N2OCOUNT";
    public const string KEY_PAINTIDS      = "OL_PAINTIDS";
    public const string KEY_SMSPAY        = "OL_SMSPAY";
    public const string KEY_THIRDPAY      = "OL_THIRDPAY";
    public const string KEY_WEALTH        = "OL_WEALTH";
    public const string KEY_MAC           = "OL_MAC";
    public const string KEY_GSM           = "OL_GSM";
    public const string KEY_VER           = "OL_VER";
    
	public static int? GetIntProperty(string name)
	{
        int v = PlayerPrefs.GetInt(name, NOT_EXISTS);
        return v != NOT_EXISTS ? v : (int?)null;
	}

	public static string GetStringProperty(string name)
	{
        string s = PlayerPrefs.GetString(name);
        // An empty string, which GetString also returns for an absent key, reads as null.
        return s.Length >= 1 ? s : null;
	}

    public static bool IsBlackUser()
    {
        int? status = GetIntProperty(KEY_USER_STATUS);
        // -1 is Error.RESULT_BLACK; an absent status reads as null and does not count as black.
        return status == -1;
    }

    public static void SetIntProperty(string name, int? v)
    {
        if (v != null)
            PlayerPrefs.SetInt(name, (int)v);
    }

    public static void SetStringProperty(string name, string v)
    {
        if (v != null)
            PlayerPrefs.SetString(name, v);
    }
}
