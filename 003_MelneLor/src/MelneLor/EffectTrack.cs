/*
 * Holds a time window, a from/to value pair and a loop flag for a DrawEffect.
 */
namespace MelneLor
{
    public class EffectTrack
    {
        public float StartTime;

        public float EndTime;

        public bool Loop;

        public float FromValue;

        public float ToValue;

        public DrawEffect Actor;
    }
}
