/*
 * A mutable, serializable holder that the section query methods fill in place.
 */
using UnityEngine;

//纯数据块
[System.Serializable]
public class WMSectionPositionInfo
{
	public float left; //识别用
	public float right; //识别用

	public float distance;
	public Vector3 position;
	public Vector3 directionForward;
    public Vector3 directionRight;
}
