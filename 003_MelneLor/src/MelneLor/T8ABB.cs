namespace MelneLor
{
    /// <summary>
    /// The AI's math helpers (AIExtension) under the name OutsideHeroIcon calls, with the atan2 it asks of them.
    /// </summary>
    public class T8ABB : AIExtension
    {
        public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }
    }
}
