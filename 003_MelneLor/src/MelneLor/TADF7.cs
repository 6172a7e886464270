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
        public T7193 F8159;

        public TADF7(T7193 actor)
        {
            F8159 = actor;
        }
    }
}
