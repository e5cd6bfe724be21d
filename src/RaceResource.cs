using UnityEngine;

/// <summary>
/// The track's minimap picture and where the track lies in it (world units from the picture's
/// left, right and top edges).
/// </summary>
public class RaceResource : MonoBehaviour
{
	public Texture mapTexture;

	public float leftOffset;

	public float rightOffset;

	public float topOffset;
}
