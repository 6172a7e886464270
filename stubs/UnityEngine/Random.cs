// Stand-in for the Unity engine (UnityEngine.Random): a pseudo-random source.
namespace UnityEngine
{
    public static partial class Random
    {
        static System.Random s_Random = new System.Random();

        // Int range: min inclusive, max exclusive (min when max <= min).
        public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }
    }
}
