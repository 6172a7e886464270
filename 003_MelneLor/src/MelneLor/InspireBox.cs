/*
 * Represents a skill box as a fight unit that sits on either a target unit or a grid cell, and
 * forwards most stats, skills and its side flag to the unit that created it. BoxInfo.BoxDanwei
 * decides which form applies. For Hero, OwnerGrid and Enemy resolve through Target. Otherwise they
 * look up the GridX, GridY cell in the owner's battlefield grid map. The death, hit, AI and wait
 * hooks have empty bodies here, and identity members return -1 or null.
 */
namespace MelneLor
{
    /// <summary>
    /// 技能盒子单位，属性取自所属单位
    /// </summary>
    public class InspireBox : AI_FightUnit
    {
        /// <summary>
        /// Its BoxDanwei selects the Hero path, which reads Target. Only the first constructor sets
        /// Target, so a Hero box must be built with it.
        /// </summary>
        public readonly SkillBoxInfo BoxInfo;
        /// <summary>
        /// Stays null when the box is created with the grid constructor.
        /// </summary>
        public readonly AI_FightUnit Target;
        /// <summary>
        /// Source of nearly every stat, skill and flag below, so it must be non-null before any of
        /// those members is read.
        /// </summary>
        public readonly AI_FightUnit Owner;

        /// <summary>
        /// Cell coordinates passed to GridMap.GetCell on the non-Hero path. Bytes limit them to
        /// 0–255, and they stay 0 for a box built with the target constructor.
        /// </summary>
        public byte GridX;
        public byte GridY;

        public Skill Skill;
        public short SkillLevel;

        public bool IsPassHit;

        public DieEffect DieEffect;
        public float StartCdTime;
        public float EndCdTime;

        public DrawActorBase FxActor;

        /// <summary>
        /// The target must be non-null, since its battlefield is read here.
        /// </summary>
        public InspireBox(SkillBoxInfo boxInfo, AI_FightUnit owner, AI_FightUnit target)
        {
            BoxInfo = boxInfo;
            Owner = owner;
            Target = target;
            base.ownerBattlefield = target.OwnerBattlefield;
        }

        /// <summary>
        /// Grid-mounted box: there is no fixed target, so Target stays null and only the grid
        /// coordinates locate the box.
        /// </summary>
        public InspireBox(SkillBoxInfo boxInfo, AI_FightUnit owner, byte gridX, byte gridY, AI_Battlefield battlefield)
        {
            BoxInfo = boxInfo;
            Owner = owner;
            GridX = gridX;
            GridY = gridY;

            base.ownerBattlefield = battlefield;
        }

        /// <summary>
        /// A fixed 0.2 that does not depend on any stat of the owner.
        /// </summary>
        public override float WaitTime
        {
            get
            {
                return 0.2f;
            }
        }


        public override int DataID
        {
            get { return Target.DataID; }
        }

        public override ActionRestriction ActionsLimit
        {
            get
            {
                return null;
            }
        }


        /// <summary>
        /// Death and escape visuals are suppressed for the box, so killing it plays no effect.
        /// </summary>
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


        /// <summary>
        /// Returns no enemy here. The box's opponent is exposed through the Enemy property instead.
        /// </summary>
        public override AI_FightUnit FindEnemy(bool force)
        {
            return null;
        }

        /// <summary>
        /// Reads through Owner, so the grid lookups in OwnerGrid and Enemy use the owner's
        /// battlefield.
        /// </summary>
        public override AI_Battlefield OwnerBattlefield
        {
            get { return Owner.OwnerBattlefield; }
        }

        /// <summary>
        /// The box runs no AI of its own, and Wait ignores the requested time.
        /// </summary>
        public override void DoAI()
        {
        }

        public override void Wait(float seconds)
        {
        }


        /// <summary>
        /// The box fights for the owner's side. Enemy compares cell occupants against Owner.Flag.
        /// </summary>
        public override ArmyFlag Flag
        {
            get { return Owner.Flag; }
        }

        public override UnitType UnitType
        {
            get { return UnitType.SkillBox; }
        }

        /// <summary>
        /// These getters read Owner on every access, so they follow the owner's current values
        /// rather than a snapshot.
        /// </summary>
        public override short ModelRange
        {
            get { return Owner.ModelRange; }
        }

        public override int AtkRange
        {
            get { return Owner.AtkRange; }
        }

        public override float FinalSpeed
        {
            get { return Owner.FinalSpeed; }
        }

        public override int FinalMaxHP
        {
            get { return Owner.FinalMaxHP; }
        }

        public override int FinalBishaGL
        {
            get { return Owner.FinalBishaGL; }
        }

        public override float FinalNu
        {
            get { return Owner.FinalNu; }
        }


        /// <summary>
        /// Hits, death, hit animations and actor mounting are ignored for the box.
        /// </summary>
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
            get { return Owner.BishaSkills; }
        }

        public override Skill[] SkillObjs
        {
            get { return Owner.SkillObjs; }
        }

        /// <summary>
        /// The box has no Jinshen skill of its own, though its Bisha and regular skills are the
        /// owner's arrays.
        /// </summary>
        public override Skill JinshenSkill
        {
            get { return null; }
        }


        public override string[] SkillAtks
        {
            get { return Owner.SkillAtks; }
        }

        public override short[] SkillLevels
        {
            get { return Owner.SkillLevels; }
        }

        public override void MountActor(float delay, DrawActorBase actor)
        {
        }


        public override short SuperSkillCountWeight
        {
            get { return Owner.SuperSkillCountWeight; }
        }

        public override int Level
        {
            get { return Owner.Level; }
        }

        public override FightAttr Speed
        {
            get { return Owner.Speed; }
        }

        public override FightAttr MaxHP
        {
            get { return Owner.MaxHP; }
        }

        public override FightAttr Wugong
        {
            get { return Owner.Wugong; }
        }

        public override FightAttr Nu
        {
            get
            {
                return Owner.Nu;
            }
        }

        public override FightAttr Wufang
        {
            get
            {
                return Owner.Wufang;
            }
        }

        public override I_AAttr NengliangHuifu
        {
            get { return Owner.NengliangHuifu; }
        }

        public override I_AAttr HPHuifu
        {
            get { return Owner.HPHuifu; }
        }

        public override I_AAttr Tipo
        {
            get { return Owner.Tipo; }
        }

        public override I_AAttr Tongshuai
        {
            get { return Owner.Tongshuai; }
        }

        public override I_AAttr Wuli
        {
            get { return Owner.Wuli; }
        }

        public override I_AAttr Zhili
        {
            get { return Owner.Zhili; }
        }

        public override FightAttr Fagong
        {
            get { return Owner.Fagong; }
        }

        public override FightAttr Fafang
        {
            get { return Owner.Fafang; }
        }

        public override RateAttr AddFYL
        {
            get { return Owner.AddFYL; }
        }

        public override RateAttr AddBSGL
        {
            get { return Owner.AddBSGL; }
        }

        /// <summary>
        /// A constant -1 rather than a real unit ID, matching JinshenSkillID below.
        /// </summary>
        public override int ID
        {
            get { return -1; }
        }

        public override int JinshenSkillID
        {
            get { return -1; }
        }

        /// <summary>
        /// Returns no buff manager, so the box carries no buffs of its own.
        /// </summary>
        public override EffectBuffManager EffectBuffManage
        {
            get { return null; }
        }


        public override FightGrid OwnerGrid
        {
            get {
                // A Hero box uses the cell its Target currently stands on. Any other kind uses the
                // fixed cell, e.g. GridX 3, GridY 5 gives GetCell(3, 5).
                return BoxInfo.BoxDanwei == BoxDanweiEnum.Hero ?
                        Target.OwnerGrid :
                        OwnerBattlefield.GridMap.GetCell(GridX, GridY);
            }
        }

        public override AI_FightUnit Enemy
        {
            get
            {
                // A Hero box returns Target without a flag check.
                if (BoxInfo.BoxDanwei == BoxDanweiEnum.Hero)
                {
                    return Target;
                }
                else
                {
                    // A grid box takes whatever unit stands on its cell. It returns null if the
                    // cell is empty or the unit is on the owner's side, and the unit only if it is
                    // an opponent.
                    FightGrid grid = OwnerBattlefield.GridMap.GetCell(GridX, GridY);
                    AI_FightUnit aoe = grid.Unit;
                    return aoe == null || aoe.Flag == Owner.Flag ? null : aoe;
                }
            }
            // Assignments are discarded, because the enemy is always derived from BoxInfo, Target
            // or the grid cell.
            set { }
        }
    }
}
