/*
 * Carries no data; HandleEvent responds by calling Charge on the battlefield before the fight
 * starts.
 */
namespace MelneLor
{
    public class ChargeEvent : BattleEvent
    {
        public override BattleEventType EventType
        {
            get
            {
                return BattleEventType.F23C8;
            }
        }

        public ChargeEvent()
        {
        }
    }
}
