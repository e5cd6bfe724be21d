/// <summary>
/// A car in a race: the hero's car, or an opponent next to the hero, in the hero's car (AIInfo
/// shows none of its own figures).
/// </summary>
public class VehicleInfo
{
	public bool isHero;

	public CarInfo carInfo;

	public EngineData engineData;

	public VehicleInfo(bool isHero, string name, string head, CarInfo carInfo)
	{
		this.isHero = isHero;
		this.carInfo = carInfo;
		this.engineData = new EngineData(carInfo.MaxSpeed, carInfo.Accele);
	}

	public VehicleInfo(AIInfo ai, VehicleInfo hero)
	{
		this.isHero = false;
		this.carInfo = hero.carInfo;
		this.engineData = new EngineData(hero.engineData.topSpeed, hero.engineData.accel100);
	}
}
