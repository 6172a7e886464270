namespace MelneLor
{
    /// <summary>
    /// Carries the outcome requested for the fight; IsWin picks between Win and Failure.
    /// </summary>
    public class FightResultEvent : BattleEvent
    {
        public bool IsWin;
        public override TAC09 EventType
        {
            get
            {
                return TAC09.F2470;
            }
        }

        public FightResultEvent()
        {
        }
    }
}
