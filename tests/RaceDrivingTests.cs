// The race's driving: the cars move themselves along the track, drift, burn nitro, count laps and crash.
using System;
using UnityEngine;
using Xunit;

public class RaceDrivingTests
{
	// Level 3 (a circuit of two laps on Track01, raced in reverse) started as a level tile starts it; returns at GO.
	static RaceManager Race()
	{
		RaceManager race = RaceTests.StartLevel(3);
		Harness.Frames(150);
		Assert.Equal(RaceStatus.Racing, race.Status);
		return race;
	}

	// A key held as the player holds it: KeyBoardController presses the button.
	static void Key(KeyCode key, bool down)
	{
		(down ? Input.keysDown : Input.keysUp).Add(key);
		Harness.Frames(2);
	}

	static bool OnRoad(WMCar car)
	{
		return car.wayKnow.posInfo.left >= 0.5f && car.wayKnow.posInfo.right >= 0.5f;
	}

	// The turn buttons steer; brake with a turn drifts only from 75 km/h on, through the drift states; the AI keeps to the road and drifts into the turns.
	[Fact]
	public void DrivingSteersAndDriftsAbove75()
	{
		RaceManager race = Race();
		WMCar hero = race.hero;
		bool aiDrifted = false;
		Harness.Until(() => hero.carSpeedKM > 40f);
		Key(KeyCode.D, true);
		float speed = hero.carSpeedKM;
		Harness.Frames(10);
		Assert.False(hero.IsDrift);
		Assert.True(hero.carSpeedKM < speed);
		Key(KeyCode.D, false);
		Harness.Until(() => hero.carSpeedKM > 90f);
		float right = hero.wayKnow.posInfo.right;
		Key(KeyCode.RightArrow, true);
		Harness.Frames(10);
		Assert.False(hero.IsDrift);
		Assert.True(hero.wayKnow.posInfo.right < right - 1f);
		Key(KeyCode.D, true);
		Assert.True(hero.IsDrift);
		Harness.Frames(20);
		Assert.True(hero.BodyRotationAngle > 10f);
		Assert.Equal(1, hero.register.laps[0].driftCount);
		Key(KeyCode.D, false);
		Key(KeyCode.RightArrow, false);
		Harness.Until(() => !hero.IsDrift, 100);
		Assert.Equal(0f, hero.BodyRotationAngle);
		Assert.True(hero.driftNitro.totalprogressTime > 0f);
		for (int i = 0; i < 1000; i++)
		{
			Harness.Frames(1);
			Assert.True(Array.TrueForAll(race.cars, OnRoad));
			aiDrifted |= race.cars[1].IsDrift;
		}
		Assert.True(aiDrifted);
		Assert.True(race.cars[1].wayKnow.passDistance > 500f);
		// A left drift held on swings out, back, and builds up again to its 40° target, as a right one does.
		Harness.Until(() => hero.carSpeedKM > 90f);
		Key(KeyCode.LeftArrow, true);
		Key(KeyCode.D, true);
		Harness.Frames(120);
		Assert.True(hero.BodyRotationAngle < -40f);
		Assert.Empty(Engine.Errors);
	}

	// The stock nitro waits 5 s after GO, burns 5 s above top speed, then cools 5 s; the AI fires its own.
	[Fact]
	public void NitroFiresFromStockWithItsCoolDown()
	{
		RaceManager race = Race();
		WMCar hero = race.hero;
		int count = GameSettings.CountN2O;
		Harness.Click("btnNitro");
		Harness.Frames(1);
		Assert.Equal(0, hero.currentEffectNitros);
		Harness.Frames(250);
		Harness.Click("btnNitro");
		Harness.Frames(1);
		Assert.NotEqual(0, hero.currentEffectNitros & RaceConst.N2O_ID_BUY);
		Assert.Equal(count - 1, GameSettings.CountN2O);
		Assert.True(hero.bodyTransform.Find("nitroFire").gameObject.activeSelf);
		Assert.Equal(1, hero.register.laps[0].n2oFireCount);
		Assert.NotEqual(0, race.cars[1].currentEffectNitros & RaceConst.N2O_ID_BUY);
		Harness.Frames(240);
		Assert.True(hero.carSpeedKM > race.hero.register.vehicle.engineData.topSpeed);
		Harness.Frames(20);
		Assert.Equal(0, hero.currentEffectNitros & RaceConst.N2O_ID_BUY);
		Harness.Click("btnNitro");
		Harness.Frames(1);
		Assert.Equal(0, hero.currentEffectNitros & RaceConst.N2O_ID_BUY);
		Harness.Frames(250);
		Harness.Click("btnNitro");
		Harness.Frames(1);
		Assert.NotEqual(0, hero.currentEffectNitros & RaceConst.N2O_ID_BUY);
		Assert.Equal(count - 2, GameSettings.CountN2O);
		Assert.Empty(Engine.Errors);
	}

	// A pickup on the hero's lane is eaten by the hero, burns as its own nitro (after a random 1 to 5 s wait), and comes back after its time.
	[Fact]
	public void PickupIsEatenAndComesBack()
	{
		RaceManager race = Race();
		WMCar hero = race.hero;
		NitroPoint_Manager points = race.nitroPointManager;
		Harness.Until(() => hero.carSpeedKM > 60f);
		Key(KeyCode.RightArrow, true);
		Harness.Until(() => hero.wayKnow.posInfo.left > 9f, 100);
		Key(KeyCode.RightArrow, false);
		int eaten = -1;
		Harness.Until(() =>
		{
			for (int i = 0; i < points.transform.childCount; i++)
			{
				Vector3 offset = points.transform.GetChild(i).position - hero.carTransform.position;
				offset.y = 0f;
				if (offset.magnitude < 2f) eaten = i;
			}
			return eaten >= 0;
		});
		Assert.False(points.transform.GetChild(eaten).gameObject.activeSelf);
		Assert.True(points.GetEatTimes()[eaten] > 0f);
		Harness.Until(() => hero.register.laps[0].n2oPickCount == 1, 300);
		Assert.NotEqual(0, hero.currentEffectNitros & RaceConst.N2O_ID_PICK);
		Harness.Until(() => points.IsNitroPointExists(eaten), 400);
		Assert.True(points.transform.GetChild(eaten).gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	// Each lap is counted and timed; after the config's two laps the hero is handed to the autopilot and the result shows.
	[Fact]
	public void LapsCountAndTheRaceFinishes()
	{
		RaceManager race = Race();
		WMCar hero = race.hero;
		Harness.Until(() => hero.currentLap == 1);
		Assert.False(hero.isRaceFinished);
		float firstLap = hero.timeRecords[0];
		Assert.True(firstLap > 10f);
		Harness.Until(() => hero.isRaceFinished);
		Harness.Frames(1);
		Assert.Equal(RaceStatus.Stoped, race.Status);
		Assert.IsType<DriverAuto>(hero.carDriver);
		Assert.Equal(firstLap, hero.timeRecords[0]);
		Assert.Equal(hero.totalTime, hero.timeRecords[0] + hero.timeRecords[1], 2);
		Assert.Equal(hero.totalTime, hero.register.totalTime);
		Assert.NotNull(Harness.Find<NewResultController>());
		float distance = hero.wayKnow.passDistance;
		Harness.Frames(50);
		Assert.True(hero.wayKnow.passDistance > distance);
		Assert.Empty(Engine.Errors);
	}

	static Collision Hit(Collider other, Vector3 point)
	{
		object contact = new ContactPoint();
		typeof(ContactPoint).GetProperty("otherCollider").SetValue(contact, other);
		typeof(ContactPoint).GetProperty("point").SetValue(contact, point);
		Collision collision = new Collision();
		typeof(Collision).GetProperty("contacts").SetValue(collision, new[] { (ContactPoint)contact });
		return collision;
	}

	// A roadside hit turns the hero, slows it, counts once in 3 s, and plays the crash sound and fire; a hit on a car turns that car.
	[Fact]
	public void CollisionsTurnCountAndPlayCrashes()
	{
		RaceManager race = Race();
		WMCar hero = race.hero;
		Harness.Until(() => hero.carSpeedKM > 100f);
		GameObject wall = new GameObject("wall");
		wall.layer = RaceConst.LAYER_ROADSIDE;
		Collider side = wall.AddComponent<BoxCollider>();
		Vector3 forward = hero.carTransform.forward;
		float speed = hero.carSpeedKM;
		Vector3 point = hero.carTransform.position + hero.wayKnow.posInfo.directionRight * 2f;
		hero.SendMessage("OnCollisionEnter", Hit(side, point), SendMessageOptions.DontRequireReceiver);
		Assert.Equal(1, hero.register.laps[0].crashRoadSideCount);
		Assert.True(Vector3.Angle(forward, hero.carTransform.forward) > 4f);
		Assert.True(race.sound.crashAudio.isPlaying);
		Assert.True(hero.GetComponentInChildren<ParticleEmitter>().emit);
		Harness.Frames(1);
		Assert.True(hero.carSpeedKM < speed * 0.85f);
		hero.SendMessage("OnCollisionEnter", Hit(side, point), SendMessageOptions.DontRequireReceiver);
		Assert.Equal(1, hero.register.laps[0].crashRoadSideCount);
		WMCar ai = race.cars[1];
		forward = ai.carTransform.forward;
		hero.SendMessage("OnCollisionEnter", Hit(ai.GetComponentInChildren<Collider>(), ai.carTransform.position), SendMessageOptions.DontRequireReceiver);
		Assert.True(Vector3.Angle(forward, ai.carTransform.forward) > 0.5f);
		Assert.Empty(Engine.Errors);
	}
}
