/*
 * Shared race constants: driving and race modes, road direction, design resolution, player and lap
 * limits, physics layer numbers, race finish codes, nitro tuning, camera follow offsets and speed
 * ratios. It also holds PlayerPrefs-backed flags that record which guided levels have been
 * completed, and IsNewGuideLevel combines the selected level with those flags.
 */
using UnityEngine;

public class RaceConst
{
    public enum DriverMode
    {
        ScreenMode,
        SensorMode,
        AutoMode
    }

    public enum RaceMode
    {
        Circuit,	// 循环赛
        TimeAttack,	// 计时赛
        Impact,     //聚能赛
        Drift,      //漂移赛
        Servival,   //生存赛
        Coin        //吃金币赛
    }

    /// <summary>
    /// The values are +1 and -1, so a direction can act as a sign in arithmetic.
    /// </summary>
    public enum RoadDirection
    {
        Positive = 1,
        Reverse = -1
    }

    /// <summary>
    /// Static rather than const, so its value can change at run time.
    /// </summary>
    public static float DRIFT_ANGLE_MAX = 80;
    public const bool showNavDebugLines = true;
    public const bool enableSystemHelper = true;

    public const float DESIGN_SCREEN_WIDTH = 1920f;

    public const float DESIGN_SCREEN_HEIGHT = 1080f;

    public const int MAX_PLAYERS = 8;

    public const int MAX_CIRCLES = 3;

    public const int LAYER_DEFAULT = 0;

    public const int LAYER_NOCOLLIDER = 4;

    public const int LAYER_3DLAYER = 8;//3d层

    public const int LAYER_2DLAYER = 9;//2d层

    public const int LAYER_GROUND = 10;

    public const int LAYER_ROAD = 11;

    public const int LAYER_PROP = 12;

    public const int LAYER_CHECKPOINT = 13;

    public const int LAYER_CAR = 14;

    public const int LAYER_CARLIGHT = 15;

    public const int LAYER_TRAFFICCAR = 16;

    public const int LAYER_TREE = 17;

    public const int LAYER_BILLBOARD = 18;

    public const int LAYER_ROCK = 19;

    public const int LAYER_BUILDING = 20;

    public const int LAYER_ROADSIDE = 21;

    /// <summary>
    /// Bit mask with only the road layer set, i.e. 1 &lt;&lt; 11 = 2048, in the form Unity's
    /// layer-filtered physics queries take.
    /// </summary>
    public const int LAYER_ROAD_MASK = 1 << LAYER_ROAD;

    public const int RACE_FINISHED_SUCCESS = 0;

    public const int RACE_FINISHED_NOTIME = 1;

    public const int RACE_FINISHED_OUT = 2;

    /// <summary>
    /// The nitro ids are the powers of two 1, 2 and 4, so they can also be combined as bit flags.
    /// </summary>
    public const int N2O_ID_PICK = 1;

    public const int N2O_ID_BUY = 2;

    public const int N2O_ID_DRIFT = 4;

    public const float N2O_DRIFT_FULLTIME = 3.0f;

    public const float N2O_PICK_FULLTIME = 3.0f;

    public const float N2O_PICK_TOPSPEED_ADD = 20f;

    public const float N2O_PICK_ACCEL_TIME = 2f;

    public const float N2O_BUY_EFFECT_DELAY_TIME = 2f;

    public const float N2O_BUY_FULLTIME = 5f;

    public const float N2O_BUY_COOLTIME = 5f;

    public const float N2O_BUY_FIRSTTIME = 5f;

    public const float N2O_BUY_TOPSPEED_ADD = 50f;

    public const float N2O_BUY_ACCEL_TIME = 3f;

    public const float N2O_STALE_BEHIND_DISTANCE = 15f;

    public const int N2O_ADD_COOLTIME_MIN = 1;

    public const int N2O_ADD_COOLTIME_MAX = 6;

    public const float FOLLOW_DISTANCE_MIN = -5.0f;

    /// <summary>
    /// Both follow distances are negative, and MAX has the larger magnitude.
    /// </summary>
    public const float FOLLOW_DISTANCE_MAX = -50.0f;

    public const float FOLLOW_X_OFFSET = 2f;

    public const float FOLLOW_Y_OFFSET = 5f;

    public const float GLOBAL_SPEED_BASE = 100f;

    public const float GLOBAL_SPEED_RATIO = 0.5f;

    /// <summary>
    /// Static and not initialized here, so its default is 0 until something assigns it.
    /// </summary>
    public static float GLOBAL_SPEED_RATIO_DIV;

    public const float GLOBAL_ACCEL_RATIO = 0.8f;

    /// <summary>
    /// 1.25 is the reciprocal of GLOBAL_ACCEL_RATIO, 0.8.
    /// </summary>
    public const float GLOBAL_ACCEL_RATIO_DIV = 1.25f;

    public const float CRASH_PLAYFIRE_SPEED_MIN = 60;

    public const float CRASH_ROADSIDE_SPEED_MIN = 100;

    public const float CRASH_ROADSIDE_SPEED_DECAY = 0.8f;

    public const float CRASH_ROADSIDE_SPEED_MIN_AI = 100;

    public const float CRASH_ROADSIDE_SPEED_DECAY_AI = 0.8f;

    public const int BUTTON_PRESS_DAMPING = 3;

    public const float NEWER_GUIDE_WAITTIME = 1.5f;

    /// <summary>
    /// Each guide flag is an int stored under its own key: nonzero means finished, and a missing
    /// key reads as not finished.
    /// </summary>
    private const string KEY_LEVEL11 = "LEVEL_11";
    public static bool GuideFinished_LEVEL_11
    {
        get { return PlayerPrefs.GetInt(KEY_LEVEL11, 0) != 0; }
        set { PlayerPrefs.SetInt(KEY_LEVEL11, value ? 1 : 0); }
    }

    private const string KEY_LEVEL12 = "LEVEL_12";
    public static bool GuideFinished_LEVEL_12
    {
        get { return PlayerPrefs.GetInt(KEY_LEVEL12, 0) != 0; }
        set { PlayerPrefs.SetInt(KEY_LEVEL12, value ? 1 : 0); }
    }
    private const string KEY_LEVEL13 = "LEVEL_13";
    public static bool GuideFinished_LEVEL_13
    {
        get { return PlayerPrefs.GetInt(KEY_LEVEL13, 0) != 0; }
        set { PlayerPrefs.SetInt(KEY_LEVEL13, value ? 1 : 0); }
    }

    private const string KEY_LEVEL23 = "LEVEL_23";
    public static bool GuideFinished_LEVEL_23
    {
        get { return PlayerPrefs.GetInt(KEY_LEVEL23, 0) != 0; }
        set { PlayerPrefs.SetInt(KEY_LEVEL23, value ? 1 : 0); }
    }

    private const string KEY_LEVEL34 = "LEVEL_34";
    public static bool GuideFinished_LEVEL_34
    {
        get { return PlayerPrefs.GetInt(KEY_LEVEL34, 0) != 0; }
        set { PlayerPrefs.SetInt(KEY_LEVEL34, value ? 1 : 0); }
    }

    /// <summary>
    /// Maps selected level ids to guide flags, e.g. id 8 checks LEVEL_23 and id 15 checks LEVEL_34.
    /// Any other id returns false, and so does a level whose flag is already set.
    /// </summary>
    public static bool IsNewGuideLevel    {
        get
        {
            int mainLevelNo = LevelInfoManager.GetSelectedLevelInfo().Id;
            if (mainLevelNo == 0)
            {
                return !GuideFinished_LEVEL_11;
            } 
            else if (mainLevelNo == 1)
            {
                return !GuideFinished_LEVEL_12;
            }
            else if (mainLevelNo == 2)
            {
                return !GuideFinished_LEVEL_13;
            }
            else if (mainLevelNo == 8)
            {
                return !GuideFinished_LEVEL_23;
            }
            else if (mainLevelNo == 15)
            {
                return !GuideFinished_LEVEL_34;
            }
            return false;
        }
    }




    //压低动画修正比例
    public const float COMPENSTATE_DOWN_RATIO = 0.8f;

    //压低动画下限修改比例控制
    public const float COMPENSTATE_DOWN_LIMIT = 0.80f;
}
