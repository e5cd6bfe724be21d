// Stand-in for UnityEngine's rendering types (Unity engine): Renderer, MeshRenderer, Material, Shader, Texture, Texture2D, Camera, Light, Terrain, ParticleEmitter, Gizmos, QualitySettings; they keep what is set and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mMaterial;
		Material[] mMaterials;
		// As in Unity, a renderer always hands out a material.
		public Material material => mMaterial ??= new Material();
		public Material[] materials => mMaterials ??= new[] { material };
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		readonly Dictionary<int, Color> colors = new Dictionary<int, Color>();
		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
		public Color GetColor(int nameID) => colors.TryGetValue(nameID, out Color c) ? c : default;
		public void SetColor(int nameID, Color color) { colors[nameID] = color; }
		public void SetColor(string propertyName, Color color) { colors[Shader.PropertyToID(propertyName)] = color; }
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
		/// <summary>
		/// This stub gives a new Shader for any name, where Unity returns null when no shader has
		/// that name.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
		public static int PropertyToID(string name) => ids.TryGetValue(name, out int id) ? id : ids[name] = ids.Count + 1;
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public sealed class Texture2D : Texture { }

	public class Camera : Behaviour
	{
		/// <summary>
		/// The aspect stays 0 until set in this stub. In Unity it defaults to the viewport's width
		/// over its height.
		/// </summary>
		public float aspect { get; set; }
	}

	public sealed class Light : Behaviour { }

	public sealed class Terrain : Behaviour
	{
		public float heightmapPixelError { get; set; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit { get; set; }
		public float minEmission { get; set; }
		public float maxEmission { get; set; }
		public float minEnergy { get; set; }
		public float maxEnergy { get; set; }
		public float minSize { get; set; }
		public float maxSize { get; set; }
		public Vector3 localVelocity { get; set; }
		public Vector3 worldVelocity { get; set; }
		public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color) { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public static class QualitySettings
	{
		// The desktop's default: the highest of Unity's six levels (0 is the fastest).
		public static int GetQualityLevel() => 5;
	}
}
