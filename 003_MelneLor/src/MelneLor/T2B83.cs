namespace MelneLor
{
    /// <summary>
    /// One skill box to be put on a unit (F333713C) or on a grid cell (F331713C).
    /// </summary>
    public class T2B83
    {
        public SkillBoxInfo F332713C;

        public TA41 F333713C;

        public T1047A14 F331713C;

        /// <summary>
        /// Order of the box along the range; delays its arrival.
        /// </summary>
        public byte F334713C;
    }
}
