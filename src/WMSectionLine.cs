/*
 * Straight road piece. In the editor it faces the next section and measures its length and the
 * roadside distances on both sides. The distance query steps along the forward axis from
 * StartPoint, passes that point to the position query for lateral data, then shifts it onto the
 * road's middle.
 */
using UnityEngine;

public class WMSectionLine : WMSection
{
    protected override void Editor_SetupIntializationData(WMSectionManager parent, WMSection prev, WMSection next)
    {
		//获得当前路段的数据
        StartPoint.LookAt(EndPoint);
        // LookAt above, with racingReverse false, turned this transform toward the next section,
        // so local z runs along the road and x across it; the side measurements and
        // InverseTransformPoint rely on that.
        length = Vector3.Magnitude(StartPoint.position - EndPoint.position);
		left = RaceUtils.CaculateDistanceToCollider(CachedTransform.position, -CachedTransform.right, RaceConst.LAYER_ROADSIDE, 100);
		right = RaceUtils.CaculateDistanceToCollider(CachedTransform.position, CachedTransform.right, RaceConst.LAYER_ROADSIDE, 100);
		width = left + right;
	}

    public override bool GetSectionPositionInfo(float distance, WMSectionPositionInfo info)
    {
		//在这里，stratPoint就当000来处理，也就是这里面的global等于car这边看到的local
		if (!parent.racingReverse)
		{
            info.position = StartPoint.position + CachedTransform.forward * distance;
		}
		else
		{
            info.position = StartPoint.position - CachedTransform.forward * distance;
		}
        
        // Fills distance, left, right and both directions from the point just computed.
        GetSectionPositionInfo(info.position, info);

        // For example, with width 10 and right 6, a point on the axis gets right 6 and left 4, so
        // it moves by directionRight * 1, where both sides become 5.
        info.position += info.directionRight * (info.right - info.left) * 0.5f; //加偏移量
        return true;
    }

    public override bool GetSectionPositionInfo(Vector3 position, WMSectionPositionInfo info)
    {
		Vector3 localPoint = CachedTransform.InverseTransformPoint(position);
		if (!parent.racingReverse)
		{
			// localPoint.x grows to the right, so info.right drops as the point moves right: x = 2
			// with right 6 gives 4.
			info.distance = localPoint.z;
			info.right = -localPoint.x + right;
			info.left = width - info.right;
			info.directionForward = CachedTransform.forward;
			info.directionRight = CachedTransform.right;
		}
		else
		{
			// In reverse, distance counts back from the far end and left and right swap, so with
			// length 50 and localPoint.z 10 the distance is 40.
			info.distance = length - localPoint.z;
			info.left = -localPoint.x + right;
			info.right = width - info.left;
			info.directionForward = -CachedTransform.forward;
			info.directionRight = -CachedTransform.right;
		}
		
		return true;
    }
    
    protected void OnDrawGizmos()
    {
        //调用父类画物体
        base.OnDrawGizmos();
        
        //画宽度
        Gizmos.color = Color.red;
		// Draws the road rectangle starting from the right edge at the origin, spanning length
		// forward and width across.
		Vector3 start = CachedTransform.position + CachedTransform.right * right;
		Gizmos.DrawLine(start, start + CachedTransform.forward * length);
		Gizmos.DrawLine(start, start - CachedTransform.right * width);
		Gizmos.DrawLine(start - CachedTransform.right * width, start - CachedTransform.right * width + CachedTransform.forward * length);
		Gizmos.DrawLine(start + CachedTransform.forward * length, start + CachedTransform.forward * length - CachedTransform.right * width);
    }
}
