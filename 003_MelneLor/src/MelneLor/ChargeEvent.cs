namespace MelneLor
{
    /// <summary>
    /// Asks the battlefield to charge. It carries no data.
    /// </summary>
    public class ChargeEvent : BattleEvent
    {
        public override TAC09 EventType
        {
            get
            {
                return TAC09.F23C8;
            }
        }

        public ChargeEvent()
        {
        }
    }
}
