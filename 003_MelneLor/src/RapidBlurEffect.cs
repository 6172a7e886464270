using UnityEngine;

/// <summary>
/// The blur image effect on the general tower's background camera. ChangeValue2 is the blur
/// strength, shared by every instance (jiangjuntaCmp tweens it from 0 to 2 and back); the effect
/// applies while the component is enabled.
/// </summary>
public class RapidBlurEffect : MonoBehaviour
{
    public static float ChangeValue2;
}
