/*
 * Signals a skill selection; HandleEvent shows the hero's preview for shield units before the
 * fight and hides it otherwise.
 */
namespace MelneLor
{
    public class SkillSelectEvent : BattleEvent
    {
        public int SkillInstanceId;
        public bool IsShieldUnit;
        public override BattleEventType EventType
        {
            get
            {
                return BattleEventType.F2410;
            }
        }

        public SkillSelectEvent()
        {
        }
    }
}
