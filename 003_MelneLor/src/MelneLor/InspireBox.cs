namespace MelneLor
{
    /// <summary>
    /// 技能盒子单位，属性取自所属单位
    /// </summary>
    public class InspireBox : AI_FightUnit
    {
        /// <summary>
        /// Mounting mode (hero or grid) is taken from this info and decides how position and target
        /// are resolved.
        /// </summary>
        public readonly SkillBoxInfo F719D;
        public readonly AI_FightUnit F301719D;
        public readonly AI_FightUnit F302719D;

        public byte F303719D;
        public byte F304719D;

        public Skill F71A2;
        public short F30671A2;

        public bool F30771A2;

        public DieEffect F30871A2;
        public float F30971A2;
        public float F7183;

        public DrawActorBase F3117183;

        /// <summary>
        /// Hero-mounted box: the target supplies the battlefield, so target must not be null. Grid
        /// position stays at its default of zero.
        /// </summary>
        public InspireBox(SkillBoxInfo boxInfo, AI_FightUnit owner, AI_FightUnit target)
        {
            F719D = boxInfo;
            F302719D = owner;
            F301719D = target;
            base.ownerBattlefield = target.OwnerBattlefield;
        }

        /// <summary>
        /// Grid-mounted box: there is no fixed target, so F301719D stays null and only the grid
        /// coordinates locate the box.
        /// </summary>
        public InspireBox(SkillBoxInfo boxInfo, AI_FightUnit owner, byte gridX, byte gridY, AI_Battlefield battlefield)
        {
            F719D = boxInfo;
            F302719D = owner;
            F303719D = gridX;
            F304719D = gridY;

            base.ownerBattlefield = battlefield;
        }

        public override float WaitTime
        {
            get
            {
                return 0.2f;
            }
        }


        public override int DataID
        {
            // For a hero box, this value comes from the target rather than the owner. A grid box
            // has no target, so reading it there would fail.
            get { return F301719D.DataID; }
        }

        public override ActionRestriction ActionsLimit
        {
            get
            {
                return null;
            }
        }


        protected override void PlayExplodedDieEffect(AI_FightUnit killer)
        {
        }

        protected override void PlayEscapeEffect(float delay, float duration)
        {
        }

        protected override void PlayCommonDieEffect(AI_FightUnit killer)
        {
        }

        protected override void PlayFlyDieEffect(AI_FightUnit killer, byte direction)
        {
        }


        public override AI_FightUnit FindEnemy(bool force)
        {
            return null;
        }

        /// <summary>
        /// The battlefield is read through the owner, not from the field set in the constructor, so
        /// the owner must stay non-null.
        /// </summary>
        public override AI_Battlefield OwnerBattlefield
        {
            get { return F302719D.OwnerBattlefield; }
        }

        /// <summary>
        /// A skill box has no AI, hit response, death handling or effects of its own; these
        /// overrides do nothing on purpose.
        /// </summary>
        public override void DoAI()
        {
        }

        public override void Wait(float seconds)
        {
        }


        public override ArmyFlag Flag
        {
            get { return F302719D.Flag; }
        }

        public override UnitType UnitType
        {
            get { return UnitType.SkillBox; }
        }

        public override short ModelRange
        {
            get { return F302719D.ModelRange; }
        }

        public override int AtkRange
        {
            get { return F302719D.AtkRange; }
        }

        public override float FinalSpeed
        {
            get { return F302719D.FinalSpeed; }
        }

        public override int FinalMaxHP
        {
            get { return F302719D.FinalMaxHP; }
        }

        public override int FinalBishaGL
        {
            get { return F302719D.FinalBishaGL; }
        }

        public override float FinalNu
        {
            get { return F302719D.FinalNu; }
        }


        public override void HitMe(AI_FightUnit attacker)
        {
        }

        protected override void OnDie(AI_FightUnit killer, float delay)
        {
        }

        public override void PlayHitAction(string actionName, float delay, float speed)
        {
        }

        public override void SwapJinYuan(bool enable)
        {
        }


        public override Skill[] BishaSkills
        {
            get { return F302719D.BishaSkills; }
        }

        public override Skill[] SkillObjs
        {
            get { return F302719D.SkillObjs; }
        }

        /// <summary>
        /// Stats, skills and attributes below are taken from the owner, except for the ones that
        /// return fixed null or -1 values.
        /// </summary>
        public override Skill JinshenSkill
        {
            get { return null; }
        }


        public override string[] SkillAtks
        {
            get { return F302719D.SkillAtks; }
        }

        public override short[] SkillLevels
        {
            get { return F302719D.SkillLevels; }
        }

        public override void MountActor(float delay, DrawActorBase actor)
        {
        }


        public override short SuperSkillCountWeight
        {
            get { return F302719D.SuperSkillCountWeight; }
        }

        public override int Level
        {
            get { return F302719D.Level; }
        }

        public override FightAttr Speed
        {
            get { return F302719D.Speed; }
        }

        public override FightAttr MaxHP
        {
            get { return F302719D.MaxHP; }
        }

        public override FightAttr Wugong
        {
            get { return F302719D.Wugong; }
        }

        public override FightAttr Nu
        {
            get
            {
                return F302719D.Nu;
            }
        }

        public override FightAttr Wufang
        {
            get
            {
                return F302719D.Wufang;
            }
        }

        public override I_AAttr NengliangHuifu
        {
            get { return F302719D.NengliangHuifu; }
        }

        public override I_AAttr HPHuifu
        {
            get { return F302719D.HPHuifu; }
        }

        public override I_AAttr Tipo
        {
            get { return F302719D.Tipo; }
        }

        public override I_AAttr Tongshuai
        {
            get { return F302719D.Tongshuai; }
        }

        public override I_AAttr Wuli
        {
            get { return F302719D.Wuli; }
        }

        public override I_AAttr Zhili
        {
            get { return F302719D.Zhili; }
        }

        public override FightAttr Fagong
        {
            get { return F302719D.Fagong; }
        }

        public override FightAttr Fafang
        {
            get { return F302719D.Fafang; }
        }

        public override RateAttr AddFYL
        {
            get { return F302719D.AddFYL; }
        }

        public override RateAttr AddBSGL
        {
            get { return F302719D.AddBSGL; }
        }

        public override int ID
        {
            get { return -1; }
        }

        public override int JinshenSkillID
        {
            get { return -1; }
        }

        public override EffectBuffManager EffectBuffManage
        {
            get { return null; }
        }


        public override FightGrid OwnerGrid
        {
            get {
                // On a hero the box sits on the target's cell; otherwise it looks up its own grid
                // coordinates each time the property is read.
                return F719D.BoxDanwei == BoxDanweiEnum.Hero ?
                        F301719D.OwnerGrid :
                        OwnerBattlefield.GridMap.GetCell(F303719D, F304719D);
            }
        }

        public override AI_FightUnit Enemy
        {
            get
            {
                // Hero box: the target unit is returned as it is, with no army check.
                if (F719D.BoxDanwei == BoxDanweiEnum.Hero)
                {
                    return F301719D;
                }
                else
                {
                    // Grid box: whatever unit currently stands on the cell is read afresh each
                    // time, so the target follows the cell rather than a fixed unit.
                    FightGrid grid = OwnerBattlefield.GridMap.GetCell(F303719D, F304719D);
                    AI_FightUnit aoe = grid.Unit;
                    // A unit of the owner's own army is never treated as a target, so null is
                    // returned for friends.
                    return aoe == null || aoe.Flag == F302719D.Flag ? null : aoe;
                }
            }
            // Setting the target is ignored; it always comes from the cell or the fixed target
            // unit.
            set { }
        }
    }
}
