
/*
 * Timeline actor for an attack-range marker: it tags itself with the FF540 category and copies the
 * shape, size bytes, offset, Y rotation, cid and style into its Resources for the drawing side.
 */
namespace MelneLor
{
    public class DrawAttackRange : DrawActorBase
    {
        public AttackRangeResources Resources = PrivaLix.Create<AttackRangeResources>(default(AttackRangeResources));
        public DrawAttackRange(int cid, XingzhuangEnum shape, byte changOrRadius, byte kuan, float offsetX, float offsetZ, float rotY, byte styleID, int actorID) : base(actorID)
        {
            this.actorType = ResourceCategory.FF540;
            this.Resources.tp = shape;
            this.Resources.changOrRadius = changOrRadius;
            this.Resources.kuan = kuan;
            this.Resources.offsetx = offsetX;
            this.Resources.offsetz = offsetZ;
            this.Resources.rotY = rotY;
            this.Resources.cid = cid;
            this.Resources.StyleID = styleID;
        }
    }
}
