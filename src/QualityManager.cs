/*
 * Copies frame rate statistics from FPSCounter2 into static fields and reports whether quality
 * should be lowered. That happens only when the game is not already at quality level 0, at least 3
 * samples exist and the average is below 35 fps.
 */
using UnityEngine;

public class QualityManager
{
    public const int ADJUST_SAMPLES = 3;
    public const float ADJUST_FPS_AVERAGE = 35f;
    public const int MAX_MARKS_FASTEST = 64;
    public const float FIXED_DELTATIME_FAST = 0.0100f;
    public const float FIXED_DELTATIME_FASTEST = 0.0180f;

    public static int totalSamples = 0;
    public static float minimumFPS = 0;
    public static float averageFPS = 0;

    public static bool CheckIfNeedSwitchQuality()
    {
        totalSamples = FPSCounter2.totalSamples;
        minimumFPS = FPSCounter2.minimumFPS;
        averageFPS = FPSCounter2.averageFPS;
        return !IsFastest() && totalSamples >= ADJUST_SAMPLES && averageFPS < ADJUST_FPS_AVERAGE;
    }

    public static int GetQualityLevel()
    {
        return QualitySettings.GetQualityLevel();
    }

    public static bool IsFastest()
    {
        return QualitySettings.GetQualityLevel() == 0;
    }

    public static void Switch2Fastest()
    {
    }
}
