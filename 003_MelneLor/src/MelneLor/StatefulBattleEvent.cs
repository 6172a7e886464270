
/*
 * Base for events settled once: State starts as Pending, the enum's zero value, and the first
 * other value assigned stays.
 */
namespace MelneLor
{
    public abstract class StatefulBattleEvent : BattleEvent
    {
        public enum EventState
        {
            Pending = 0,
            Accepted = 1,
            Rejected = 2,
        }
        
        private volatile StatefulBattleEvent.EventState state;

        protected StatefulBattleEvent()
        {
        }

        public StatefulBattleEvent.EventState State
        {
            get
            {
                return this.state;
            }
            set
            {
                // Once State is no longer Pending, later sets are ignored, so Accepted followed by
                // Rejected stays Accepted.
                if (this.state != StatefulBattleEvent.EventState.Pending)
                {
                    return;
                }
                this.state = value;
            }
        }
    }
}
