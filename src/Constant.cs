using System;
using UnityEngine;

/// <summary>
/// Shared delegates, codes, screen ratios and the PlayerPrefs key names of per-item progress.
/// </summary>
public class Constant
{
	public delegate void VoidObjectDelegate(object request, object response, int error);
	public delegate void VoidVoidDelegate();

	public const int ERROR_OK = 0;

	public const int SETTINGS_MUSIC_OFF = 0;
	public const int SETTINGS_MUSIC_ON = 1;
	public const int SETTINGS_SOUND_ON = 1;

	// Set by Welcome from the screen size; 1 until then.
	public static float ratioWidth = 1f;
	public static float ratioHeight = 1f;
	public static float ratioChanged = 1f;

	public static long OnlineDemoTime;

	/// <summary>
	/// True once the online config's demo time (milliseconds since 1970-01-01 UTC, 0 when unset) has
	/// passed; the main menu then quits.
	/// </summary>
	public static bool IsDeadTime()
	{
		return OnlineDemoTime != 0 && DateTime.UtcNow > new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(OnlineDemoTime);
	}

	public static string GetKeyCarLocked(int carId) { return "car_locked_" + carId; }

	public static string GetKeyCarPaintIndex(int carId) { return "car_paint_index_" + carId; }

	public static string GetKeyCarPaintLocked(int paintId) { return "car_paint_locked_" + paintId; }

	public static string GetKeyChapterLocked(int chapterId) { return "chapter_locked_" + chapterId; }

	public static string GetKeyLevelFirstPass(int levelId) { return "level_first_pass_" + levelId; }

	public static string GetKeyLevelLocked(int levelId) { return "level_locked_" + levelId; }

	public static string GetKeyLevelNew(int levelId) { return "level_new_" + levelId; }

	public static string GetKeyLevelNewUnlock(int levelId) { return "level_new_unlock_" + levelId; }

	public static string GetKeyLevelPlayCount(int levelId) { return "level_play_count_" + levelId; }
}
