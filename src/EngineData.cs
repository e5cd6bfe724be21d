/// <summary>
/// A car's engine figures: top speed in km/h and the seconds it takes from 0 to 100 km/h.
/// </summary>
public class EngineData
{
	public float topSpeed;

	public float accel100;

	public EngineData(float topSpeed, float accel100)
	{
		this.topSpeed = topSpeed;
		this.accel100 = accel100;
	}
}
