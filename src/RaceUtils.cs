/*
 * Static geometry and scene helpers: a signed horizontal angle, a raycast distance, child
 * transforms sorted by numeric name, and rotation of a point about a pivot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RaceUtils
{
    private static Comparison<Transform> nameComparison;
    private static Converter<Component, Transform> transformConverter;

    public static float Angle(Vector3 begin, Vector3 end)
    {
        // Positive cross y gives a positive angle; a zero cross, for parallel or opposite vectors,
        // returns the negated value, so 180 becomes -180.
        float angle = Vector3.Angle(begin, end);
        float crossY = Vector3.Cross(begin, end).y;

        if (crossY <= 0f)
        {
            return -angle;
        }
        return angle;
    }

    public static float CaculateDistanceToCollider(Vector3 origin, Vector3 direction, int layer, float reserved)
    {
        float distance = 0f;
        RaycastHit info = new RaycastHit();
        // The ray starts 0.5 up and reaches 100 on the given layer only; no hit yields 0.
        origin.y += 0.5f;

        if (Physics.Raycast(origin, direction, out info, 100f, 1 << layer))
        {
            distance = info.distance;
        }
        return distance;
    }

    public static Transform[] GetChildTransforms(GameObject gameObject)
    {
        List<Component> source = new List<Component>(gameObject.GetComponentsInChildren(typeof(Transform)));
        // Delegates are created once and cached in static fields.
        if (transformConverter == null)
        {
            transformConverter = ToTransform;
        }
        List<Transform> transforms = source.ConvertAll(transformConverter);

        // GetComponentsInChildren includes the object's own transform, so it is removed here.
        transforms.Remove(gameObject.transform);
        if (nameComparison == null)
        {
            nameComparison = CompareNumericNames;
        }
        transforms.Sort(nameComparison);

        return transforms.ToArray();
    }

    public static Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot, Vector3 angles)
    {
        Vector3 offset = point - pivot;
        offset = Quaternion.Euler(angles) * offset;
        return offset + pivot;
    }
    
    private static Transform ToTransform(Component component)
    {
        return (Transform) component;
    }

    private static int CompareNumericNames(Transform first, Transform second)
    {
        // Names compare as integers, so "10" sorts after "9"; a non-numeric name makes
        // Convert.ToInt32 throw.
        return Convert.ToInt32(first.name).CompareTo(Convert.ToInt32(second.name));
    }
}
