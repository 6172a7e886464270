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
        // IEEERemainder maps t into about -0.5 to 0.5, for example 1.3 gives 0.3 and 0.7 gives
        // -0.3; Lerp clamps negatives to 0.
        t = (float)Math.IEEERemainder( t, 1.0f );
        return Mathf.Lerp( from, to, t );
    }

    public static bool Equals( float a, float b )
    {
        return Mathf.Abs( a - b ) < PRECISION;
    }
}
