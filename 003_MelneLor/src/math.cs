/// <summary>
/// Angle helpers of the fight camera.
/// </summary>
public static class math
{
    /// <summary>
    /// An Euler angle brought into [0, 360): -10 gives 350, 370 gives 10.
    /// </summary>
    public static float EulerFormatTo360(float angle)
    {
        angle %= 360f;
        if (angle < 0) angle += 360f;
        return angle;
    }
}
