/*
 * Base for battle events; EventType selects the branch that HandleEvent takes.
 */
namespace MelneLor
{
    public abstract class BattleEvent
    {
        public abstract BattleEventType EventType
        {
            get;
        }

        protected BattleEvent()
        {
        }
    }
}
