using UnityEngine;

/// <summary>
/// 材质工厂,用来创建彩蛋车漆的材质球
/// </summary>
public class MaterialFactory
{

	private static Shader shaderFast;
	
	public static void ReleaseAll()
	{ 
	} 
	
	public static void SetupForRace(WMCar car, PaintInfo info)
	{
	}
	
	/// <summary>
	/// Setups for race.
	/// </summary>
	/// <param name="car">Car.</param>
	/// <param name="matColor">Mat color.</param>
	/// <param name="matGlass">Mat glass.</param>
	/// <param name="matImage">Mat image.</param>
    public static void SetupForRace(WMCar car, string matColor, string matGlass, string matImage)
	{	
	}
	
	public static void SetupForRace(GameObject car, string matColor, string matGlass, string matImage, string path)
	{
	}
	
	/// <summary>
	/// Setups for view.
	/// </summary>
	/// <param name="car">Car.</param>
	/// <param name="info">Info.</param>
	public static void SetupForView(GameObject car, PaintInfo info)
	{
	    // Needs a "Body" child whose renderer has one material, or two on the fastest quality.
	    Material[] mats = car.transform.FindChild("Body").gameObject.renderer.materials;

        if (QualityManager.IsFastest())
        {
            // The shader is looked up once and shared by all later calls.
            if (shaderFast == null)
            {
                shaderFast = Shader.Find("Diffuse");
            }
            // On the fastest quality both materials switch to Diffuse and only the first colour is
            // applied.
            mats[0].shader = shaderFast;
            mats[1].shader = shaderFast;
            mats[0].SetColor("_Color",info.MatelColor1);
		}
		else
		{
			// Otherwise the existing shader is kept and both colours are set on the first
			// material.
			mats[0].SetColor("_Color", info.MatelColor1);
			mats[0].SetColor("_Color2", info.MatelColor2);
		}
	}
	
	public static void SetupForView(GameObject car, string matColor, string matGlass, string matImage)
	{			
	}
	
}
