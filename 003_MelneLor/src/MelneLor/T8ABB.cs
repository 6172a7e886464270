namespace MelneLor
{
    /// <summary>
    /// The AI's math helpers under the names the obfuscated units use; AIExtension holds them.
    /// </summary>
    public class T8ABB : AIExtension
    {
        public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }

        public static float M168E4F8(float from, float to, float t) { return Lerp(from, to, t); }

        public static float M171E4D2(ref float x, ref float y) { return Normalize(ref x, ref y); }

        public static void M172E4D2(float x1, float y1, float x2, float y2, out float dx, out float dy) { Subtract(x1, y1, x2, y2, out dx, out dy); }

        public static float M173E4D2(float x1, float y1, float x2, float y2) { return Distance(x1, y1, x2, y2); }

        public static float M174E4D2(float x1, float y1, float z1, float x2, float y2, float z2) { return Distance3D(x1, y1, z1, x2, y2, z2); }

        public static float M175E4D2(float x, float y) { return GetAngle(x, y); }

        /// <summary>
        /// Twelve directions, 30 degrees apart.
        /// </summary>
        public static AIDirection M181E5C0(float angle) { return AngleToDirection30(angle); }

        /// <summary>
        /// Six directions, 60 degrees apart.
        /// </summary>
        public static AIDirection ME5C0(float angle) { return AngleToDirection(angle); }

        public static void M183E5C0(AIDirection dir, out float x, out float y) { DirectionToVector(dir, out x, out y); }

        public static void M185E5C0(float angle, out float x, out float y) { AngleToVector(angle, out x, out y); }

        public static float M187E5C0(float x1, float y1, float x2, float y2) { return AngleBetween(x1, y1, x2, y2); }

        public static ArmyFlag M191E59E(ArmyFlag flag) { return GetOpponentFlag(flag); }

        public static bool M192E59E(int x1, int y1, int x2, int y2) { return IsAdjacent(x1, y1, x2, y2); }

        public static bool ME4D1(TA41 from, TA41 to, int range) { return IsWithinCellRange(from, to, range); }

        public static float ME4D2(ArmyFlag flag) { return GetPositionMidLine(flag); }

        public static AIDirection ME4F8(AIDirection facing, SkillRangeDirection rangeDirection) { return CombineDirection(facing, rangeDirection); }
    }
}
