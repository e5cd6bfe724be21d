// Stand-in for UnityEngine.Application, Time, Input, Touch, Screen, Debug and the small engine enums and attributes (Unity engine):
// the player's state, set by Engine, the player and the tests; time is game time, never the wall clock.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int targetFrameRate { get; set; }
		// The device's language: English, unless a test sets another.
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		// The device's data folder: the folder of the PlayerPrefs file.
		public static string persistentDataPath { get { return System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(PlayerPrefs.FileName())); } }

		// The level is loaded at the end of the frame, as in Unity.
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.pendingOp = new AsyncOperation { scene = levelName }; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public sealed class Time
	{
		public static float time => (float)Engine.gameTime;
		public static float deltaTime => 0.02f;
		public static float fixedDeltaTime => 0.02f;
		public static float timeScale => 1f;
		public static float realtimeSinceStartup => time;
	}

	// Keys pressed and released this frame (Engine clears both after each frame), touches and acceleration: set by the player and the tests.
	public sealed class Input
	{
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static int touchCount { get { return touches.Count; } }
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase { Began, Moved, Ended, Canceled }
	public enum KeyCode { None, A, D, Escape, LeftArrow, RightArrow }
	public enum SystemLanguage { Chinese, English }
	public enum SendMessageOptions { DontRequireReceiver = 1 }

	public sealed class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public sealed class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Engine.Error("Error: " + message); }
	}

	public class TextAsset : Object { }

	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public sealed class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
	public sealed class HideInInspector : Attribute { }
}
