// Test harness: each test starts from a fresh engine and PlayerPrefs file, with the server stand-in running.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Harness
{
	static string server;
	// The server stand-in of this test run, for a test's own changes to its data.
	public static GameServer.Server Server;

	// Fresh PlayerPrefs file, Engine.Reset(), the game's settings read anew and its static state as at start, the platform
	// unpaid, server running (once per test run), GAME_SERVER set, the repo as Engine.Root, then the scene.
	public static void Start(string scene)
	{
		if (server == null)
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Server = new GameServer.Server(port);
			Server.Start();
			server = "http://127.0.0.1:" + port;
		}
		Environment.SetEnvironmentVariable("GAME_SERVER", server);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N")));
		Engine.Root = Path.GetDirectoryName(Path.GetDirectoryName(Here()));
		Engine.Reset();
		GameSettings.isLoaded = false;
		i18n.CurrentLanguage = -1;
		SceneConstant.isAwardRank = false;
		Constant.ratioWidth = Constant.ratioHeight = Constant.ratioChanged = 1f;
		DesktopPlatform.PaySucceeds = false;
		DesktopPlatform.VideoResult = ShowResult.Failed;
		Engine.LoadScene(scene);
	}

	// Boots through the preload to the main menu in that language (-1: the default); the sign-in date (default: today)
	// decides whether the daily dialog comes up.
	public static MainView ToMenu(string signInDate = null, int run = 0, int language = -1)
	{
		typeof(MainController).GetField("isFirstIn", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		typeof(MainController).GetField("isShowed", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Start("PreloadScene");
		i18n.CurrentLanguage = language;
		Frames(1);
		GameSettings.SignInDataTime = signInDate ?? DateTime.Now.ToString();
		GameSettings.CountSigninContinue = run;
		Frames(2);
		Assert.Equal("MainScene", Application.loadedLevelName);
		return Find<MainView>();
	}

	static string Here([CallerFilePath] string file = "") { return file; }

	// The player's tap on the active object of that name.
	public static void Click(string name)
	{
		Assert.True(Player.Program.Click(name), "no active object " + name);
	}

	// The player's tap on this very object (several views share button names).
	public static void Tap(Component c)
	{
		Assert.True(c.gameObject.activeInHierarchy, c.name + " is not shown");
		Player.Program.Click(c.gameObject);
	}

	public static void Frames(int n)
	{
		Engine.Frames(n);
	}

	// Runs frames until done, at most limit of them.
	public static void Until(Func<bool> done, int limit = 3000)
	{
		for (int i = 0; i < limit && !done(); i++)
			Engine.Frame();
		Assert.True(done(), "not done in " + limit + " frames");
	}

	// The newest active component of that type, or null.
	public static T Find<T>() where T : Component
	{
		return Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).LastOrDefault(c => c != null);
	}

	// The text of the label on the active object of that name.
	public static string Text(string name)
	{
		return Engine.Find(name).GetComponent<UILabel>().text;
	}
}
