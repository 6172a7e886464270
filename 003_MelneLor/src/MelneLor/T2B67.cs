namespace MelneLor
{
    /// <summary>
    /// One hit of a skill effect: on a unit (F336713C) or on a grid cell (F335713C).
    /// </summary>
    public class T2B67
    {
        public SkillEffect F713F;

        public TA41 F336713C;

        public T1047A14 F335713C;

        /// <summary>
        /// Order of the hit along the range; delays its arrival.
        /// </summary>
        public byte F338713F;

        /// <summary>
        /// Knock-back power of the hit.
        /// </summary>
        public byte F7218;

        public bool F339713F;
    }
}
