using System;
using UnityEngine;

public class QKMath
{
    /// <summary>
    /// Absolute tolerance used by Equals.
    /// </summary>
    public const float PRECISION = 0.000001f;

    public QKMath()
    {
    }

    public static float SLerp( float from, float to, float t )
    {
        // Values of t above 1 wrap into 0 to 1, for example 1.3 gives 0.3, while 0.7 stays 0.7;
        // Lerp clamps negatives to 0.
        t = t > 1.0f ? Mathf.Repeat( t, 1.0f ) : t;
        return Mathf.Lerp( from, to, t );
    }

    public static bool Equals( float a, float b )
    {
        return Mathf.Abs( a - b ) < PRECISION;
    }
}
