/*
 * Carries a manual release request; HandleEvent matches SkillInstanceId against hero IDs on Side's
 * squares, and its State can be settled only once.
 */
namespace MelneLor
{
    public class ReleaseSkillEvent : StatefulBattleEvent
    {
        public int SkillInstanceId;
        public ArmyFlag Side;
        public AIDirection Direction;
        public float Distance;
        public bool HasTarget;
        public FightGrid Target;
        public override BattleEventType EventType
        {
            get
            {
                return BattleEventType.F2428;
            }
        }

        public ReleaseSkillEvent()
        {
        }
    }
}
