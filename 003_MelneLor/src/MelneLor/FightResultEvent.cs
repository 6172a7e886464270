/*
 * Requests the end of a battle; HandleEvent maps IsWin to Win or Failure when FightST allows it.
 */
namespace MelneLor
{
    public class FightResultEvent : BattleEvent
    {
        public bool IsWin;
        public override BattleEventType EventType
        {
            get
            {
                return BattleEventType.F2470;
            }
        }

        public FightResultEvent()
        {
        }
    }
}
