using System.Collections.Generic;
using MelneLor;

/// <summary>
/// The battlefield's NPC (reinforcement) events under the names AI_Battlefield and the event router use;
/// FightEventManager holds the events.
/// </summary>
public class NpcEventManage : FightEventManager
{
    public NpcEventManage(AI_Battlefield battlefield) : base(battlefield)
    {
    }

    /// <summary>
    /// Number of events still waiting to be triggered.
    /// </summary>
    public int TotalNpcEventNum { get { return PendingCount; } }

    public void InitNpcEventInfo(FightNpcEvent npcEvent, float time) { CreateEvent(npcEvent, time); }

    /// <summary>
    /// Deploys the events that are there from the start.
    /// </summary>
    public void IterationStart(float time) { DeployInitialEvents(time); }

    /// <summary>
    /// Fires the time-triggered events that are due.
    /// </summary>
    public void IterationNext() { CheckTimeTrigger(); }

    /// <summary>
    /// Leaving the wave or the fight: every event not yet deployed has its troops killed.
    /// </summary>
    public void RecordGoTime(float time) { SkipAll(time); }

    public void CollectDependFiles(HashSet<string> files) { CollectResources(files); }
}
