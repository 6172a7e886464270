/*
 * Actor for the battlefield itself, tagged F7F3C. Besides the shared keys it adds keys that
 * destroy another actor by id, start an NPC event and add fight time. The last key type is handled
 * by BattlefieldEnvironment.OnKeyChanged.
 */
namespace MelneLor
{
    public class DrawBattlefield : DrawActorBase
    {
        public DrawBattlefield(int actorID) : base(actorID)
        {
            this.actorType = ResourceCategory.F7F3C;
        }

        /// <summary>
        /// Instant key that names the target actor by id; returns 0.
        /// </summary>
        public float AddDestroyInstance(float startTime, int actorID)
        {
            DPKey_DestroyInstance item = PrivaLix.Create<DPKey_DestroyInstance>(new DPKey_DestroyInstance());
            item.actorID = actorID;
            item.StartTime = startTime;
            this.AddKey(item);
            return 0f;
        }

        public float AddNpcEventStart(float startTime, FightNpcEvent npcEvent)
        {
            DPKey_NpcEventStart dpKey = new DPKey_NpcEventStart();
            dpKey.StartTime = startTime;
            // Only the event id is stored, and the key is created with new rather than through
            // PrivaLix.Create.
            dpKey.NpcEventID = npcEvent.EventID;
            this.AddKey(dpKey);
            return 0f;
        }

        public float AddAddFightTime(float startTime, short killSB, float addTime)
        {
            DPKey_AddFightTime dpKey = PrivaLix.Create<DPKey_AddFightTime>(new DPKey_AddFightTime(startTime, killSB, addTime));
            this.AddKey(dpKey);
            return dpKey.len;
        }
    }
}
