/// <summary>
/// Plane vector and angle helpers of the skill choosers (UISkillDirectionChoice, UISkillRangeChoice).
/// </summary>
public static class FightMath
{
    /// <summary>
    /// Makes (x, y) a unit vector; a zero vector stays zero.
    /// </summary>
    public static void Normalize(ref float x, ref float y)
    {
        MelneLor.AIExtension.Normalize(ref x, ref y);
    }

    /// <summary>
    /// The angle in radians turning (x1, y1) to (x2, y2), counter-clockwise positive, in (-pi, pi].
    /// </summary>
    public static float VectorAngle(float x1, float y1, float x2, float y2)
    {
        return (float)System.Math.Atan2(x1 * y2 - y1 * x2, x1 * x2 + y1 * y2);
    }

    /// <summary>
    /// The same angle in degrees within [0, 360).
    /// </summary>
    public static float NormalizeAngle360(float angle)
    {
        return math.EulerFormatTo360(angle);
    }
}
