/// <summary>
/// A car in a race: the hero's car, or an opponent (its car's look is art only, so it keeps no
/// CarInfo) with the top speed, acceleration and nitro stock of its AIInfo (the level's table, or the
/// server's in an award match); an opponent given no top speed drives the hero's.
/// </summary>
public class VehicleInfo
{
	public bool isHero;

	public CarInfo carInfo;

	public EngineData engineData;

	public int n2oCount;

	public VehicleInfo(bool isHero, string name, string head, CarInfo carInfo)
	{
		this.isHero = isHero;
		this.carInfo = carInfo;
		this.engineData = new EngineData(carInfo.MaxSpeed, carInfo.Accele);
	}

	public VehicleInfo(AIInfo ai, VehicleInfo hero)
	{
		this.engineData = (ai.mMaxSpeed > 0) ? new EngineData(ai.mMaxSpeed, ai.mAccele) : hero.engineData;
		this.n2oCount = ai.mAIN2OAmount;
	}
}
