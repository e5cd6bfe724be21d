using System;
using System.IO;
using UnityEngine;
using Xunit;
public class ZzFlakyDebug
{
	[Fact]
	public void Dump()
	{
		Harness.Start("WelcomeScene");
		Harness.Frames(50);
		LevelInfoManager.SetSelectedLevelInfo(3);
		VehicleInfo hv = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
		RaceConfig config = RaceConfig.GetLevelConfig(LevelInfoManager.GetSelectedLevelInfo(), hv);
		RaceGhostManager.StartNornalLevel(config, hv, config.GetAICount() + 1, false);
		Harness.Frames(152);
		var race = RaceManager.instance;
		var hero = race.hero;
		var w = new StringWriter();
		w.WriteLine("isNormal " + RaceManager.IsNormal + " rev " + RaceManager.levelConfig.IsRacingReverse() + " cars " + race.cars.Length);
		var p = race.nitroPointManager.transform;
		for (int i = 0; i < p.childCount; i++) w.WriteLine("pick " + i + " " + p.GetChild(i).position + " " + p.GetChild(i).gameObject.activeSelf);
		int n = 0;
		while (hero.carSpeedKM <= 60f) { Harness.Frames(1); n++; }
		w.WriteLine("60 at " + n + " " + hero.carTransform.position + " L " + hero.wayKnow.posInfo.left);
		Input.keysDown.Add(KeyCode.RightArrow); Harness.Frames(2);
		while (hero.wayKnow.posInfo.left <= 9f && n < 1000) { Harness.Frames(1); n++; }
		w.WriteLine("9 at " + n + " " + hero.carTransform.position + " L " + hero.wayKnow.posInfo.left);
		Input.keysUp.Add(KeyCode.RightArrow); Harness.Frames(2);
		for (int f = 0; f < 700; f++) { Harness.Frames(1); if (f > 200) w.WriteLine(f + " eat " + string.Join(",", race.nitroPointManager.GetEatTimes()) + " " + hero.carTransform.position + " pick " + hero.register.laps[0].n2oPickCount + " p2 " + p.GetChild(2).position + " " + p.GetChild(2).gameObject.activeSelf + " " + Vector3.Magnitude(p.GetChild(2).position - hero.carTransform.position)); if (f % 5 == 0) w.WriteLine(f + " " + hero.carTransform.position + " v " + hero.carSpeedKM + " L " + hero.wayKnow.posInfo.left + " R " + hero.wayKnow.posInfo.right + " d " + hero.wayKnow.passDistance); }
		File.WriteAllText("/tmp/flaky-dump-" + Environment.GetEnvironmentVariable("DUMPTAG"), w.ToString());
	}
}
