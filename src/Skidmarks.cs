using UnityEngine;

/// <summary>
/// The skidmarks laid on the road: a ring of marks, each joined to the one before it from the
/// same wheel.
/// </summary>
public class Skidmarks : MonoBehaviour
{
	public int maxMarks = 512;

	private Vector3[] positions;

	private float[] intensities;

	private int[] lastIndices;

	private int markCount;

	/// <summary>
	/// Lays a mark at pos and returns its index, to pass in as lastIndex for the next mark of the
	/// same wheel; intensity 0 or less lays nothing and returns -1.
	/// </summary>
	public int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, int lastIndex)
	{
		if (intensity <= 0f)
		{
			return -1;
		}
		if (positions == null)
		{
			positions = new Vector3[maxMarks];
			intensities = new float[maxMarks];
			lastIndices = new int[maxMarks];
		}
		int index = markCount % maxMarks;
		positions[index] = pos + normal * 0.02f;
		intensities[index] = Mathf.Clamp01(intensity);
		lastIndices[index] = lastIndex;
		markCount++;
		return index;
	}
}
