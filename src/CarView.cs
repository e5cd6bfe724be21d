using UnityEngine;

/// <summary>
/// View of the garage: the entry mark and the refresh after the paints were all unlocked.
/// </summary>
public class CarView : MonoBehaviour
{
	public static int entry;

	/// <summary>
	/// Every paint is unlocked; there is nothing to refresh.
	/// </summary>
	public void UnlockAllPaintSuccess(string msg)
	{
	}
}
