/*
 * Carries one order for the attacking side. HandleEvent settles Retreat as a battle result and
 * passes any other value to ApplyCommand, which toggles the charge flags.
 */
namespace MelneLor
{
    public class CommandEvent : BattleEvent
    {
        public enum CommandType
        {
            ReleaseAll,
            ReleaseHero,
            ReleaseSoldier,
            RestrictAll,
            RestrictHero,
            RestrictSoldier,
            Retreat
        }

        public CommandEvent.CommandType Command;

        public override BattleEventType EventType
        {
            get
            {
                return BattleEventType.F651B;
            }
        }

        public CommandEvent()
        {
        }
    }
}
