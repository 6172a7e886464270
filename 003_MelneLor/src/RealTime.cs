/*
 * Static accessors for Unity's unscaled time, which ignores Time.timeScale.
 */
using UnityEngine;

public class RealTime : MonoBehaviour
{
    public static float time
    {
        get { return Time.unscaledTime; }
    }

    public static float deltaTime
    {
        get { return Time.unscaledDeltaTime; }
    }
}
