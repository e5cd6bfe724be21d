// Stand-in for UnityEngine.PlayerPrefs (Unity engine): ints and strings kept in the file named by PLAYERPREFS_FILE
// (default <Engine.Root>/player.prefs), written on every change so they last between runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		static Dictionary<string, object> values;

		internal static string FileName()
		{
			return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Engine.Root, "player.prefs");
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				string file = FileName();
				if (File.Exists(file) && new FileInfo(file).Length > 0)
					foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
						values[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32() : (object)pair.Value.GetString();
				return values;
			}
		}

		internal static void Reset() { values = null; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		static void Set(string key, object value)
		{
			Values[key] = value;
			File.WriteAllText(FileName(), JsonSerializer.Serialize(values));
		}
	}
}
