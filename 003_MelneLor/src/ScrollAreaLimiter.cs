using UnityEngine;

/// <summary>
/// The area a ScrollObject may scroll in (Area), the wider area a drag may pull it into (SoftArea),
/// and how it moves back: Damped slows a drag outside Area, Inertia/InertiaTimeLimit carry a
/// drag on after release, ReboundVelocity brings it back into Area.
/// </summary>
public class ScrollAreaLimiter : MonoBehaviour
{
    public Bounds Area = new Bounds(Vector3.zero, new Vector3(100f, 100f, 100f));
    public Bounds SoftArea = new Bounds(Vector3.zero, new Vector3(200f, 200f, 200f));
    public Color GizmosCubeColor = Color.green;
    public Color GizmosSoftCubeColor = Color.yellow;
    public float Damped = 0.5f;
    public float Inertia = 0.9f;
    public float InertiaTimeLimit = 0.5f;
    public float ReboundVelocity = 10f;

    /// <summary>
    /// Whether the box, moved to pos, lies inside Area.
    /// </summary>
    public bool AreaContains(Vector3 pos, Bounds box)
    {
        Bounds moved = new Bounds(pos + box.center, box.size);
        return Area.Contains(moved.min) && Area.Contains(moved.max);
    }

    /// <summary>
    /// inAreaPos is pos moved the least way into Area; true when pos was inside already.
    /// </summary>
    public bool GetInAreaPosition(Vector3 pos, ScrollObject obj, out Vector3 inAreaPos)
    {
        inAreaPos = Clamp(pos, Area);
        return inAreaPos == pos;
    }

    public static Vector3 Clamp(Vector3 pos, Bounds area)
    {
        Vector3 min = area.min;
        Vector3 max = area.max;
        return new Vector3(Mathf.Clamp(pos.x, min.x, max.x), Mathf.Clamp(pos.y, min.y, max.y), Mathf.Clamp(pos.z, min.z, max.z));
    }
}
