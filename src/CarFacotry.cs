using UnityEngine;

/// <summary>
/// Builds the cars' display parts: the view car of the menus (kept across scenes) and the shadow under a racing car.
/// </summary>
public static class CarFacotry
{
	internal static GameObject viewCar;

	public static GameObject CreateViewCar(string alias, Vector3 position, Quaternion rotation)
	{
		viewCar = (GameObject)Object.Instantiate(Resources.Load("Prefab/Car/" + alias), position, rotation);
		Object.DontDestroyOnLoad(viewCar);
		return viewCar;
	}

	/// <summary>
	/// Every car has the same shadow, placed at the origin of the car body's parent.
	/// </summary>
	public static void SetupShadow(Transform parent, int carId)
	{
		GameObject shadow = (GameObject)Object.Instantiate(Resources.Load("Prefab/Car/Shadow"));
		shadow.transform.parent = parent;
		shadow.transform.localPosition = Vector3.zero;
		shadow.transform.localEulerAngles = Vector3.zero;
	}
}
