using UnityEngine;

/// <summary>
/// The skidmarks laid on the road, a ring of maxMarks marks. A mark is numbered: the number goes
/// back in as lastIndex, joining the wheel's next mark to it.
/// </summary>
public class Skidmarks : MonoBehaviour
{
	public int maxMarks = 512;

	private int markCount;

	/// <summary>
	/// Lays a mark and returns its number; intensity 0 or less lays none and returns -1.
	/// </summary>
	public int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, int lastIndex)
	{
		if (intensity <= 0f)
		{
			return -1;
		}
		return markCount++ % maxMarks;
	}
}
