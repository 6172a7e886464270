namespace MelneLor
{
    using MonoEX;

    /// <summary>
    /// Panel event actor that carries the data id, cid, hero actor id and attack flag in Resources.
    /// </summary>
    public class DrawBelowPanel : DrawActorBase
    {
        public BelowPanelResources Resources = PrivaLix.Create<BelowPanelResources>(default(BelowPanelResources));

        public DrawBelowPanel(int dataId, int cid, int heroActorId, bool isAttack, int id) : base(id)
        {
            base.actorType = ResourceCategory.F39951A8;
            this.Resources.DataID = dataId;
            this.Resources.Cid = cid;
            this.Resources.IsAttack = isAttack;
            this.Resources.HeroActorID = heroActorId;
        }
    }
}
