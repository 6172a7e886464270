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
            base.ownerBattlefield = target.P9114;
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

        public override float P9154
        {
            get
            {
                return 0.2f;
            }
        }


        public override int P9491FC
        {
            // For a hero box, this value comes from the target rather than the owner. A grid box
            // has no target, so reading it there would fail.
            get { return F301719D.P9491FC; }
        }

        public override ActionRestriction P9134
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
        public override AI_Battlefield P9114
        {
            get { return F302719D.P9114; }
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


        public override ArmyFlag P9591DC
        {
            get { return F302719D.P9591DC; }
        }

        public override UnitType P9691B2
        {
            get { return UnitType.SkillBox; }
        }

        public override short P105364D
        {
            get { return F302719D.P105364D; }
        }

        public override int P979192
        {
            get { return F302719D.P979192; }
        }

        public override float P989276
        {
            get { return F302719D.P989276; }
        }

        public override int P999256
        {
            get { return F302719D.P999256; }
        }

        public override int P364D
        {
            get { return F302719D.P364D; }
        }

        public override float P101364D
        {
            get { return F302719D.P101364D; }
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


        public override Skill[] P102364D
        {
            get { return F302719D.P102364D; }
        }

        public override Skill[] P103364D
        {
            get { return F302719D.P103364D; }
        }

        /// <summary>
        /// Stats, skills and attributes below are taken from the owner, except for the ones that
        /// return fixed null or -1 values.
        /// </summary>
        public override Skill P104364D
        {
            get { return null; }
        }


        public override string[] P364A
        {
            get { return F302719D.P364A; }
        }

        public override short[] P107364A
        {
            get { return F302719D.P107364A; }
        }

        public override void MountActor(float delay, DrawActorBase actor)
        {
        }


        public override short P108364A
        {
            get { return F302719D.P108364A; }
        }

        public override int P109364A
        {
            get { return F302719D.P109364A; }
        }

        public override FightAttr P362B
        {
            get { return F302719D.P362B; }
        }

        public override FightAttr P111362B
        {
            get { return F302719D.P111362B; }
        }

        public override FightAttr P112362B
        {
            get { return F302719D.P112362B; }
        }

        public override FightAttr P121360D
        {
            get
            {
                return F302719D.P121360D;
            }
        }

        public override FightAttr P122360D
        {
            get
            {
                return F302719D.P122360D;
            }
        }

        public override I_AAttr P119362A
        {
            get { return F302719D.P119362A; }
        }

        public override I_AAttr P360D
        {
            get { return F302719D.P360D; }
        }

        public override I_AAttr P115362B
        {
            get { return F302719D.P115362B; }
        }

        public override I_AAttr P118362A
        {
            get { return F302719D.P118362A; }
        }

        public override I_AAttr P362A
        {
            get { return F302719D.P362A; }
        }

        public override I_AAttr P117362A
        {
            get { return F302719D.P117362A; }
        }

        public override FightAttr P113362B
        {
            get { return F302719D.P113362B; }
        }

        public override FightAttr P114362B
        {
            get { return F302719D.P114362B; }
        }

        public override RateAttr P123360D
        {
            get { return F302719D.P123360D; }
        }

        public override RateAttr P124360D
        {
            get { return F302719D.P124360D; }
        }

        public override int P125360D
        {
            get { return -1; }
        }

        public override int P360E
        {
            get { return -1; }
        }

        public override EffectBuffManager P127360E
        {
            get { return null; }
        }


        public override FightGrid P9256
        {
            get {
                // On a hero the box sits on the target's cell; otherwise it looks up its own grid
                // coordinates each time the property is read.
                return F719D.BoxDanwei == BoxDanweiEnum.Hero ?
                        F301719D.P9256 :
                        P9114.GridMap.M1772(F303719D, F304719D);
            }
        }

        public override AI_FightUnit P9174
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
                    FightGrid grid = P9114.GridMap.M1772(F303719D, F304719D);
                    AI_FightUnit aoe = grid.F6956;
                    // A unit of the owner's own army is never treated as a target, so null is
                    // returned for friends.
                    return aoe == null || aoe.P9591DC == F302719D.P9591DC ? null : aoe;
                }
            }
            // Setting the target is ignored; it always comes from the cell or the fixed target
            // unit.
            set { }
        }
    }
}
