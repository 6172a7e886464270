namespace MelneLor
{
    /// <summary>
    /// What a unit's buffs let it do, under the names the obfuscated units use; ActionRestriction
    /// holds the rules.
    /// </summary>
    public class T8ADA : ActionRestriction
    {
        public T8ADA(TA41 owner) : base(owner)
        {
        }

        public bool P3608 { get { return CanMove; } }

        public bool P13235E8 { get { return CanUseSkill; } }

        public bool P35E9 { get { return CanUseActiveSkill; } }

        public bool P35E8 { get { return CanUseSpecialSkill; } }

        public bool P13335E8 { get { return CanUseNormalSkill; } }

        /// <summary>
        /// Healing reaches only units that are not poisoned.
        /// </summary>
        public bool P13435E8 { get { return IsNotPoisoned; } }

        public bool ME4F7(TA41 target) { return CanTarget(target); }
    }
}
