
/*
 * Timeline actor for an overhead panel, tagged FDD0D. Its constructor copies position, ids, star
 * values, hero level, focus id and three manual-skill flags into Resources. It adds one extra
 * instant key type that links the fight panel.
 */
namespace MelneLor
{
    public class DrawOverheadPanel : DrawActorBase
    {
        public OverheadPanelResources Resources = PrivaLix.Create<OverheadPanelResources>(default(OverheadPanelResources));
        public DrawOverheadPanel(byte fid, float x, float z, int dataID, short xj, short jj, int heroLvl, int cid, int heroActorID, bool isAttack, int actorID, byte focusID, bool shoudongIsCD, bool shoudongIsNengliang, bool sdDirChoice) : base(actorID)
        {
            this.actorType = ResourceCategory.FDD0D;
            this.Resources.x = x;
            this.Resources.z = z;
            this.Resources.DataID = dataID;
            this.Resources.Cid = cid;
            this.Resources.Fid = fid;
            this.Resources.IsAttack = isAttack;
            this.Resources.HeroActorID = heroActorID;
            // Casting to byte in the default unchecked context keeps only the low eight bits, so a
            // value of 300 would be stored as 44.
            this.Resources.xj = (byte)xj;
            this.Resources.jj = (byte)jj;
            this.Resources.heroLvl = heroLvl;
            this.Resources.focusID = focusID;
            this.Resources.ShoudongIsCD = shoudongIsCD;
            this.Resources.ShoudongIsNengliang = shoudongIsNengliang;
            this.Resources.SDDirChoice = sdDirChoice;
        }

        /// <summary>
        /// This key is created with new directly rather than through PrivaLix.Create like
        /// the other keys.
        /// </summary>
        public void AddLinkFightPanel(float startTime)
        {
            DPKey_LinkFightPanel dPKey_LinkFightPanel = new DPKey_LinkFightPanel();
            dPKey_LinkFightPanel.StartTime = startTime;
            this.AddKey(dPKey_LinkFightPanel);
        }
    }
}
