// Test harness: each test starts from a fresh engine and PlayerPrefs file, with the server stand-in running.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Harness
{
	static string server;

	// Fresh PlayerPrefs file, Engine.Reset(), the game's settings read anew, server running (once per test run), GAME_SERVER set, the repo as
	// Engine.Root, then the scene.
	public static void Start(string scene)
	{
		if (server == null)
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			new GameServer.Server(port).Start();
			server = "http://127.0.0.1:" + port;
		}
		Environment.SetEnvironmentVariable("GAME_SERVER", server);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N")));
		Engine.Root = Path.GetDirectoryName(Path.GetDirectoryName(Here()));
		Engine.Reset();
		GameSettings.isLoaded = false;
		Engine.LoadScene(scene);
	}

	static string Here([CallerFilePath] string file = "") { return file; }

	// The player's tap on the active object of that name.
	public static void Click(string name)
	{
		Assert.True(Player.Program.Click(name), "no active object " + name);
	}

	public static void Frames(int n)
	{
		Engine.Frames(n);
	}
}
