/// <summary>
/// What one racer did in one lap: crashes into the roadside, drifts and nitros.
/// </summary>
public class RaceLapRecord
{
	public int crashRoadSideCount;

	public int driftCount;

	public int n2oFireCount;

	public int n2oPickCount;
}
