using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts a race and keeps what outlives the track scene: the hero, the racer count, and the
/// replay. During a race the hero's frames are recorded as PBData; at the finish they are saved
/// with the lap times in Playback.Filepath, one line of lap times and then one line a frame:
/// time, position x y z, rotation x y z, drift angle, steer, speed, brake, drift, nitro flags, hide.
/// A replay reads that file back and plays it on the ghost car.
/// </summary>
public static class RaceGhostManager
{
	public static LevelInfo currentLevelInfo;

	public static EnvCameraManager envCameraManager;

	public static VehicleInfo hero;

	public static int racerCount;

	public static bool isReplay;

	private static List<PBData> frames = new List<PBData>();

	private static float[] circleTimes = new float[RaceConst.MAX_CIRCLES];

	private static int frameIndex;

	private static float playTime;

	public static void StartNornalLevel(RaceConfig config, VehicleInfo hero, int racerCount, bool fromResult)
	{
		RaceManager.levelConfig = config;
		RaceGhostManager.hero = hero;
		RaceGhostManager.racerCount = racerCount;
		currentLevelInfo = config.info;
		isReplay = false;
		Application.LoadLevel(config.roadName);
	}

	/// <summary>
	/// Plays the replay in Playback.Filepath (recorded here, or downloaded) on the level's track.
	/// </summary>
	public static void StartReplay(RaceConfig config, VehicleInfo hero)
	{
		Load();
		RaceManager.levelConfig = config;
		RaceGhostManager.hero = hero;
		racerCount = 1;
		currentLevelInfo = config.info;
		isReplay = true;
		Application.LoadLevel(config.roadName);
	}

	public static float TotalTime
	{
		get { return playTime; }
	}

	public static float GetCircleTime(int lap)
	{
		return circleTimes[lap];
	}

	/// <summary>
	/// Back to the start of the race: a recording starts again, a replay plays from its first frame.
	/// </summary>
	public static void Reset()
	{
		frameIndex = 0;
		playTime = 0f;
		if (!isReplay)
		{
			frames.Clear();
		}
	}

	public static void Record(WMCar car, float deltaTime)
	{
		playTime += deltaTime;
		PBData data = new PBData();
		data.CurrentTime = playTime;
		data.World = car.carTransform.position;
		data.Rotate = car.carTransform.eulerAngles;
		data.DriftAngle = car.BodyRotationAngle;
		data.CarSteer = car.carSteer;
		data.CurrentSpeed = car.carSpeedKM;
		data.CarBrake = car.carBrake;
		data.IsDrift = car.IsDrift;
		data.FlagNitro = car.currentEffectNitros;
		frames.Add(data);
	}

	/// <summary>
	/// Moves the replay on by deltaTime and places the ghost on its frame; false once the last
	/// frame is reached.
	/// </summary>
	public static bool Play(WMCar_Ghost ghost, float deltaTime)
	{
		if (frames.Count == 0)
		{
			return false;
		}
		playTime += deltaTime;
		while (frameIndex + 1 < frames.Count && frames[frameIndex + 1].CurrentTime <= playTime)
		{
			frameIndex++;
		}
		ghost.SetCarPBdata(frames[frameIndex], false);
		return frameIndex + 1 < frames.Count;
	}

	public static void Save(WMCar car)
	{
		using (StreamWriter writer = new StreamWriter(Playback.Filepath))
		{
			writer.WriteLine(string.Join(" ", System.Array.ConvertAll(car.timeRecords, FormatFloat)));
			foreach (PBData d in frames)
			{
				writer.WriteLine(string.Join(" ", new string[] { FormatFloat(d.CurrentTime), FormatFloat(d.World.x), FormatFloat(d.World.y), FormatFloat(d.World.z),
					FormatFloat(d.Rotate.x), FormatFloat(d.Rotate.y), FormatFloat(d.Rotate.z), FormatFloat(d.DriftAngle), FormatFloat(d.CarSteer), FormatFloat(d.CurrentSpeed),
					d.CarBrake ? "1" : "0", d.IsDrift ? "1" : "0", d.FlagNitro.ToString(), d.Hide ? "1" : "0" }));
			}
		}
	}

	private static void Load()
	{
		string[] lines = File.ReadAllLines(Playback.Filepath);
		float[] laps = System.Array.ConvertAll(lines[0].Split(' '), ParseFloat);
		circleTimes = new float[System.Math.Max(RaceConst.MAX_CIRCLES, laps.Length)];
		laps.CopyTo(circleTimes, 0);
		frames.Clear();
		for (int i = 1; i < lines.Length; i++)
		{
			float[] v = System.Array.ConvertAll(lines[i].Split(' '), ParseFloat);
			PBData d = new PBData();
			d.CurrentTime = v[0];
			d.World = new Vector3(v[1], v[2], v[3]);
			d.Rotate = new Vector3(v[4], v[5], v[6]);
			d.DriftAngle = v[7];
			d.CarSteer = v[8];
			d.CurrentSpeed = v[9];
			d.CarBrake = v[10] != 0f;
			d.IsDrift = v[11] != 0f;
			d.FlagNitro = (int)v[12];
			d.Hide = v[13] != 0f;
			frames.Add(d);
		}
	}

	private static string FormatFloat(float f)
	{
		return f.ToString("R", CultureInfo.InvariantCulture);
	}

	private static float ParseFloat(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
}
