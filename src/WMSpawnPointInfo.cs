/*
 * A plain value pair of world position and rotation, which the constructor sets together.
 */
using UnityEngine;

public struct WMSpawnPointInfo
{
	public Quaternion rotation;
	public Vector3 position;
	
 
    public WMSpawnPointInfo(Vector3 position, Quaternion rotation)
    {
		this.rotation = rotation;
		this.position = position;
    }
}
