
/*
 * Timeline actor for an effect, tagged F3ADE, whose Resources hold the effect id, lifetime,
 * whether it posts move events, direction and start position.
 */
namespace MelneLor
{
    public class DrawEffect : DrawActorBase
    {
        public EffectResources Resources = PrivaLix.Create<EffectResources>(default(EffectResources));
        public DrawEffect(int audioFxID, float liveTime, bool needPostMoveEvent, float dirX, float dirZ, float x, float y, float z, int actorID) : base(actorID)
        {
            this.actorType = ResourceCategory.F3ADE;
            this.Resources.dirx = dirX;
            this.Resources.dirz = dirZ;
            this.Resources.x = x;
            this.Resources.y = y;
            this.Resources.z = z;
            this.Resources.AudioFxID = audioFxID;
            this.Resources.LiveTime = liveTime;
            this.Resources.NeedPostMoveEvent = needPostMoveEvent;
        }
    }
}
