/*
 * Holds three per-axis curves, which ShakeObject.Shake samples over the range 0 to 1, plus a tag.
 */
using DG.Tweening;
using UnityEngine;

[AddComponentMenu("QK/PseudoPhysics/ShakeCurve")]
public class ShakeCurve : MonoBehaviour
{
    public AnimationCurve ShakeX;
    public AnimationCurve ShakeY;
    public AnimationCurve ShakeZ;
    /// <summary>
    /// The new keyword hides the inherited Component.tag, so this field is separate from the
    /// GameObject's tag.
    /// </summary>
    public new string tag;
}
