using UnityEngine;

/// <summary>
/// View of the garage. Its screens are not in src: only the entry mark and the refresh after the paints were all
/// unlocked are.
/// </summary>
public class CarView : MonoBehaviour
{
	public static int entry;

	/// <summary>
	/// Every paint is unlocked; without the paint list there is nothing to refresh.
	/// </summary>
	public void UnlockAllPaintSuccess(string msg)
	{
	}
}
