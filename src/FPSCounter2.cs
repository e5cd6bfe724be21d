using UnityEngine;

/// <summary>
/// Counts the frame rate from its start: the lowest and the average frames per second and the frames counted.
/// </summary>
public class FPSCounter2 : MonoBehaviour
{
	public static float averageFPS;
	public static float minimumFPS;
	public static int totalSamples;
	private static float sumFPS;

	void Start()
	{
		averageFPS = 0f;
		minimumFPS = 0f;
		totalSamples = 0;
		sumFPS = 0f;
	}

	void Update()
	{
		if (Time.deltaTime > 0f)
		{
			float fps = 1f / Time.deltaTime;
			minimumFPS = totalSamples == 0 ? fps : Mathf.Min(minimumFPS, fps);
			sumFPS += fps;
			totalSamples++;
			averageFPS = sumFPS / totalSamples;
		}
	}
}
