namespace MelneLor
{
    /// <summary>
    /// Spans of an area on the battlefield's ground plane.
    /// </summary>
    public static class FightMathUtil
    {
        /// <summary>
        /// The larger of the area's width (x) and depth (z).
        /// </summary>
        public static float GetMaxSpan(float minX, float minZ, float maxX, float maxZ)
        {
            float spanX = maxX - minX;
            float spanZ = maxZ - minZ;
            return spanX > spanZ ? spanX : spanZ;
        }
    }
}
