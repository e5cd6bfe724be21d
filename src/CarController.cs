using UnityEngine;

/// <summary>
/// Controller of the garage: the entry mark that the other screens set (where the garage was entered from) and the
/// refresh after a car purchase.
/// </summary>
public class CarController : MonoBehaviour
{
	public static int entry;

	/// <summary>
	/// The current car has been bought; there is nothing to refresh.
	/// </summary>
	public void BuyCarSuccess(string msg)
	{
	}
}
