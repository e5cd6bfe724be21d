// Stand-in for UnityEngine.Mathf, Random, Color and Color32 (Unity engine): plain math with Unity's semantics.
using System;

namespace UnityEngine
{
	public struct Mathf
	{
		public const float Rad2Deg = 57.29578f;

		public static float Abs(float f) => Math.Abs(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Clamp01(float value) => Clamp(value, 0f, 1f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float InverseLerp(float a, float b, float value) => a != b ? Clamp01((value - a) / (b - a)) : 0f;
		public static float Min(float a, float b) => a < b ? a : b;
		public static float Sign(float f) => f >= 0f ? 1f : -1f;
	}

	// Seeded, so runs repeat; the engine may reseed it.
	public sealed class Random
	{
		internal static System.Random rng = new System.Random(1);
		public static int seed { set { rng = new System.Random(value); } }
		/// <summary>
		/// NextDouble stays below 1, so value and the float Range never return their top end here,
		/// while Unity's include it.
		/// </summary>
		public static float value => (float)rng.NextDouble();
		public static float Range(float min, float max) => min + (max - min) * (float)rng.NextDouble();
		public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color blue => new Color(0, 0, 1);
		public static Color white => new Color(1, 1, 1);
		public static Color yellow => new Color(1, 0.92156863f, 0.015686275f);
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}
}
