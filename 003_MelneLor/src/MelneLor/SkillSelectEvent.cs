namespace MelneLor
{
    /// <summary>
    /// Selects a skill by instance id. IsShieldUnit picks the shield or archer handling.
    /// </summary>
    public class SkillSelectEvent : BattleEvent
    {
        public int SkillInstanceId;
        public bool IsShieldUnit;
        public override TAC09 EventType
        {
            get
            {
                return TAC09.F2410;
            }
        }

        public SkillSelectEvent()
        {
        }
    }
}
