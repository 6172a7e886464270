
/*
 * Timeline actor for a 3D object, tagged F9A18, storing its object type and scale.
 */
namespace MelneLor
{
    public class DrawObj3D : DrawActorBase
    {
        public Obj3DResources Resources = PrivaLix.Create<Obj3DResources>(default(Obj3DResources));
        public DrawObj3D(Obj3DType objType, float scale, int actorID) : base(actorID)
        {
            this.actorType = ResourceCategory.F9A18;
            this.Resources.ObjType = objType;
            this.Scale = scale;
        }
    }
}
