namespace MelneLor
{
    /// <summary>
    /// An order to an army square; the square keeps it until it is formed up (T16B2F.M4071).
    /// </summary>
    public class TAD16
    {
        /// <summary>
        /// Kind of order.
        /// </summary>
        public enum TACB8
        {
            F11964BE,
            F655D,
            F11664BD,
            F64BE,
            F11564BD,
            F11864BE,
        }

        public TACB8 F11464BD;
    }
}
