namespace MelneLor
{
    /// <summary>
    /// A flying effect kept by the battlefield's AudioFXCache while its projectile flies.
    /// </summary>
    public class TADF7
    {
        /// <summary>
        /// The effect's actor on the display timeline.
        /// </summary>
        public DrawEffect F8159;

        public TADF7(DrawEffect actor)
        {
            F8159 = actor;
        }
    }
}
