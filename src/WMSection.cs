/*
 * Abstract base for one piece of a race road, a MonoBehaviour whose prev and next links are set by
 * the section manager in the editor and join the pieces into a loop. The direction-aware
 * StartPoint, EndPoint, Next and Prev read parent.racingReverse, so one set of sections serves
 * both forward and reverse races. Subclasses fill length, width, left and right during editor
 * setup and answer the two position queries; distance and driftAngle are filled at race start.
 */
using UnityEngine;

//赛段片断
abstract public class WMSection : MonoBehaviour
{
	public WMSectionManager parent;
	public WMSection prev;
	public WMSection next;
	
	
	//道路指标
	public float length; //赛段的长度
	public float width; //赛段的宽度
	public float left; //左边长度
	public float right; //右宽度
	public float distance; //与起点的距离
	public int driftAngle; //漂移角度

    public bool debugShowSectionEdge = true;

    /// <summary>
    /// Links are stored before the subclass setup runs because that setup reads StartPoint and
    /// EndPoint, which dereference parent and next.
    /// </summary>
    public void Editor_IntializeFromInspector(WMSectionManager parent, WMSection prev, WMSection next)
    {
        this.parent = parent;
        this.prev = prev;
        this.next = next;
        Editor_SetupIntializationData(parent, prev, next);
    }

    abstract protected void Editor_SetupIntializationData(WMSectionManager parent, WMSection prev, WMSection next);

	virtual public void Initialize()
	{
		// The manager calls this at race start; turn sections override it and set a signed value
		// afterwards.
		driftAngle = 0;
	}

	#region 方便接续赛段
	private Transform cachedTransform;
	public Transform CachedTransform
	{
		get
		{
		    if (cachedTransform == null)
			{
				cachedTransform = transform;
			}
		    return cachedTransform;
		}
	}
	private GameObject cachedGameObject;
	public GameObject CachedGameObject
	{
		get
		{
		    if (cachedGameObject == null)
			{
				cachedGameObject = gameObject;
			}
		    return cachedGameObject;
		}
	}
	/// <summary>
	/// Each section's own transform marks its forward start, so in reverse the start is the next
	/// section's transform and the end is this one.
	/// </summary>
	public Transform StartPoint
	{
		get
		{
		    // parent must be assigned before any of these properties is read, or a
		    // NullReferenceException is thrown.
		    if (!parent.racingReverse)
			{
			    return CachedTransform;
			}
		    return next.CachedTransform;
		}
	}
	public Transform EndPoint
	{
		get
		{
		    if (!parent.racingReverse)
			{
			    return next.CachedTransform;
			}
		    return CachedTransform;
		}
	}
	public WMSection Next
	{
		get
		{
		    if (!parent.racingReverse)
			{
			    return next;
			}
		    return prev;
		}
	}
	public WMSection Prev
	{
		get
		{
		    if (!parent.racingReverse)
			{
			    return prev;
			}
		    return next;
		}
	}
	#endregion

	#region 公开的方法
    abstract public bool GetSectionPositionInfo(float distance, WMSectionPositionInfo info);
    abstract public bool GetSectionPositionInfo(Vector3 position, WMSectionPositionInfo info);
	#endregion

	#region 调试代码
    protected void OnDrawGizmos()
    {
        Gizmos.DrawIcon(transform.position, "icon_waypoint.tif", false);
    }
    #endregion
}
