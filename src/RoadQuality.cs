/*
 * On Awake, and only at the fastest quality level, switches each listed road renderer to the
 * Mobile/Diffuse shader and sets the terrain's heightmap pixel error to 300.
 */
using UnityEngine;

public class RoadQuality : MonoBehaviour
{
	public MeshRenderer[] roadRenders;

	public Terrain terrain;

	private static Shader newShader;

	private void Awake()
	{
		if (QualityManager.IsFastest())
		{
			// The shader is looked up once and cached in a static field shared by all instances.
			if (RoadQuality.newShader == null)
			{
				RoadQuality.newShader = Shader.Find("Mobile/Diffuse");
			}
			for (int i = 0; i < this.roadRenders.Length; i++)
			{
				// Reading .material gives each renderer its own material copy, so the shared
				// material asset is left unchanged.
				this.roadRenders[i].material.shader = RoadQuality.newShader;
			}
			if (this.terrain != null)
			{
				this.terrain.heightmapPixelError = 300f;
			}
		}
	}
}
