using System.IO;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	// The start: the player, started on WelcomeScene, goes through the preload to the main menu and shows it.
	[Fact]
	public void WelcomeReachesMainMenu()
	{
		Harness.Start("WelcomeScene");
		var screen = new StringWriter();
		Player.Program.Run(new StringReader("frames 50\ndump\n"), screen);
		Assert.Equal("MainScene", Application.loadedLevelName);
		Assert.NotNull(Harness.Find<MainView>());
		Assert.Contains("btnAbout\n      label text=\"About\"", screen.ToString().Replace("\r", ""));
		Assert.Empty(Engine.Errors);
	}
}
