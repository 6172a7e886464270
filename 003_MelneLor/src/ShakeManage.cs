using DG.Tweening;
using UnityEngine;

/// <summary>
/// Shakes its target (a ShakeObject) along one of its ShakeCurves, picked
/// by tag ("/ShakeManage" in the scene).
/// </summary>
public class ShakeManage : MonoBehaviour
{
    public ShakeObject Target;

    /// <summary>
    /// Null when there is no target or no curve with that tag.
    /// </summary>
    public Tweener Shake(string curveTag, float duration)
    {
        if (Target == null) return null;
        foreach (ShakeCurve curve in GetComponentsInChildren<ShakeCurve>())
        {
            if (curve.tag == curveTag) return Target.Shake(curve, duration);
        }
        return null;
    }
}
