namespace MelneLor
{
    /// <summary>
    /// A flying effect kept by the battlefield's AudioFXCache while its projectile flies.
    /// </summary>
    public class FlyingFx
    {
        /// <summary>
        /// The effect's actor on the display timeline.
        /// </summary>
        public DrawEffect Actor;

        public FlyingFx(DrawEffect actor)
        {
            Actor = actor;
        }
    }
}
