namespace MelneLor
{
    using MonoEX;

    /// <summary>
    /// Panel event actor that carries the data id, cid, hero actor id and attack flag in FDDD4.
    /// </summary>
    public class DrawBelowPanel : DrawActorBase
    {
        public BelowPanelResources FDDD4 = PrivaLix.Create<BelowPanelResources>(default(BelowPanelResources));

        public DrawBelowPanel(int dataId, int cid, int heroActorId, bool isAttack, int id) : base(id)
        {
            base.actorType = ResourceCategory.F39951A8;
            this.FDDD4.DataID = dataId;
            this.FDDD4.Cid = cid;
            this.FDDD4.IsAttack = isAttack;
            this.FDDD4.HeroActorID = heroActorId;
        }
    }
}
