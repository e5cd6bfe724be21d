using UnityEngine;

/// <summary>
/// Controller of the garage. The garage's screens are not in src: only the entry mark that the other screens set
/// (where the garage was entered from) and the refresh after a car purchase are.
/// </summary>
public class CarController : MonoBehaviour
{
	public static int entry;

	/// <summary>
	/// The current car has been bought; without the garage's buttons there is nothing to refresh.
	/// </summary>
	public void BuyCarSuccess(string msg)
	{
	}
}
