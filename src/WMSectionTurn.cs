/*
 * Circular road piece around its first child, the centre. Editor setup measures both roadside
 * distances, picks a turning sign from the larger one and derives the centreline radius. It then
 * turns StartPoint onto the tangent and stores the swept angle, its arc length and the threshold
 * that separates points ahead of the start from points behind it. The distance query rotates
 * StartPoint about the centre by the matching angle, then reuses the position query, which
 * converts angle to distance and radial distance to left and right offsets, and finally shifts the
 * point onto the centreline.
 */
using UnityEngine;

public class WMSectionTurn : WMSection
{
	public Transform center;
	public float angle;
	public float radius;
	public int direction;
	public float angleAndl360Half;
	
	//计算两个点，以center为圆程组合起来的旋转角度
	protected float CacluateAngle(Vector3 begin, Vector3 end)
    {
	    Vector3 vt1 = begin - center.position;
	    Vector3 vt2 = end - center.position;
        float ret = Vector3.Angle(vt1, vt2);
        float dot = Vector3.Dot(Vector3.up, Vector3.Cross(vt1, vt2));
        // Vector3.Angle is unsigned, 0 to 180. The cross product's y sign gives the sense, and a
        // sense opposite to direction turns 90 into 270, so results run from 0 to 360 along the
        // turn.
        if (direction * dot < 0)
        {
            ret = 360 - ret;
        }
        return ret;
	}

	//获取系统内容初始化数据
    protected override void Editor_SetupIntializationData(WMSectionManager parent, WMSection prev, WMSection next)
    {
	    center = CachedTransform.GetChild(0);

	    var tempPos = center.localPosition;
        tempPos.y = 0;
        center.localPosition = tempPos;
		
        //宽度
		left = RaceUtils.CaculateDistanceToCollider(CachedTransform.position, (CachedTransform.position - center.position), RaceConst.LAYER_ROADSIDE, 100);
		// The left measurement above points away from the centre, and this right one points toward
		// it.
		right = RaceUtils.CaculateDistanceToCollider(CachedTransform.position, (center.position - CachedTransform.position), RaceConst.LAYER_ROADSIDE, 100);
		// The radius below lands on the road's middle: with the centre 20 from the start, left 7
		// and right 3, direction is 1 and the radius is 20 + 2 = 22, halfway between edges at 17
		// and 27.
		width = left + right;
		
        //方向
        direction = left > right ? 1 : -1;
        //半径
		radius = Vector3.Magnitude(center.position - StartPoint.position) + direction * Mathf.Abs(left - right) * 0.5f;
		
		//总角度
		//这里非常关键，将起点和center组合起来瞬间变为零度角
		center.parent = null;
		// The centre was detached just before this because rotating this transform would carry its
		// child along; reattaching through parent keeps the centre's world position.
		StartPoint.rotation = Quaternion.LookRotation(GetPointDirection(StartPoint.position));
		center.parent = CachedTransform;
        angle = CacluateAngle(StartPoint.position, EndPoint.position);
		
		// Points more than halfway into the gap outside the arc count as behind the start: angle
		// 90 gives 225, so 300 maps to -60 degrees. The arc length below uses 0.01745329 to
		// convert degrees to radians, so 90 degrees at radius 22 gives about 34.56.
		angleAndl360Half = (angle + 360) * 0.5f;
		
		//长度，用角度算弧长
		length = 0.01745329f * angle * radius;
	}
	//给一个现在的位置，它应该在轨迹方向的什么位置
	protected Vector3 GetPointDirection(Vector3 point)
    {
	    // Tangent in the ground plane, perpendicular to the radius and as long as it, with its
	    // sense flipped by direction.
	    return Vector3.Cross(Vector3.up, point - center.position) * direction;
	}
	
    public override bool GetSectionPositionInfo(float distance, WMSectionPositionInfo info)
    {
	    //换算角度
        float angle = distance / radius * Mathf.Rad2Deg;
        //逆时针
	    if (!parent.racingReverse)
	    {
            // Arc length was turned back into degrees, so 34.56 at radius 22 gives about 90.
            // Reverse rotates the other way.
            info.position = RaceUtils.RotatePointAroundPivot(StartPoint.position, center.position, new Vector3(0, angle * direction, 0));
	    }
	    //顺时针
	    else
	    {
	        info.position = RaceUtils.RotatePointAroundPivot(StartPoint.position, center.position, new Vector3(0, -angle * direction, 0));
        }
        
        GetSectionPositionInfo(info.position, info);
        
        // Shifts by half the left–right difference along directionRight, which moves the point
        // onto the centreline.
        info.position += info.directionRight * (info.right - info.left) * 0.5f; //加偏移量
        return true;
    }

    public override bool GetSectionPositionInfo(Vector3 point, WMSectionPositionInfo info)
    {
        //正行
        if (!parent.racingReverse)
        {
            //反向的时候，返回的是另外一个值
            float angle = CacluateAngle(StartPoint.position, point);
            if (angle > angleAndl360Half)
            {
                info.distance = 0.01745329f * (angle - 360) * radius; ;
            }
            else
            {
                info.distance = 0.01745329f * angle * radius;
            }

            float distanceFromCenter = Vector3.Magnitude(point - center.position);
		    if (direction > 0)
		    {
		    	// Measured from the inner edge at radius - width/2: with radius 22 and width 10, a
		    	// point 24 out has right 7 and left 3, so the shift above moves it 2 toward the
		    	// centre.
		    	info.right = distanceFromCenter - (radius - width * 0.5f);
		    	info.left = width - info.right;
		    }
		    else
		    {
		    	info.left = distanceFromCenter - (radius - width * 0.5f);
		    	info.right = width - info.left;
		    }
            
            info.directionForward = GetPointDirection(point);
            info.directionRight = (center.position - point) * direction;
        }
        //反行
        else
        {
            // Reverse swaps the argument order so the angle grows the other way. It also swaps
            // left with right and negates both directions.
            float angle = CacluateAngle(point,StartPoint.position);
            if (angle > angleAndl360Half)
            {
                info.distance = 0.01745329f * (angle - 360) * radius; ;
            }
            else
            {
                info.distance = 0.01745329f * angle * radius;
            }

            float distanceFromCenter = Vector3.Magnitude(point - center.position);
		    if (direction > 0)
		    {
		    	info.left = distanceFromCenter - (radius - width * 0.5f);
		    	info.right = width - info.left;
		    }
		    else
		    {
		    	info.right = distanceFromCenter - (radius - width * 0.5f);
		    	info.left = width - info.right;
		    }

            info.directionForward = -GetPointDirection(point);
            info.directionRight = (point - center.position) * direction;
        }

        // Both vectors have the point's distance from the centre as their length until they are
        // normalised here.
        info.directionForward.Normalize();
        info.directionRight.Normalize();
        return true;
    }
    
    //漂移角度和方向
    override public void Initialize()
    {
	    base.Initialize();
        // Signed by the turn, so the value is either 20 or -20.
        driftAngle = direction * 20;
    }
    
    protected void OnDrawGizmos()
    {
        //调用父类画物体
        base.OnDrawGizmos();
        if (center != null)
        {
            Gizmos.DrawIcon(center.position, "icon_waypoint.tif", false);
        }

        //画半径
        if (debugShowSectionEdge && center != null)
        {
            Gizmos.color = Color.blue;
            // The two circles mark the road's inner and outer edges.
            Gizmos.DrawWireSphere(center.position, radius + width * 0.5f);
            Gizmos.DrawWireSphere(center.position, radius - width * 0.5f);

            //画起点和终点
            Gizmos.color = Color.green;
            Vector3 distanceFromCenter = StartPoint.position - center.position;
            Gizmos.DrawLine(center.position, center.position + distanceFromCenter.normalized * (radius + 0.5f * width));
            distanceFromCenter = EndPoint.position - center.position;
            Gizmos.DrawLine(center.position, center.position + distanceFromCenter.normalized * (radius + 0.5f * width));
        }
    }
}
