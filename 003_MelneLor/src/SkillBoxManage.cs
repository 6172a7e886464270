using System;
using MelneLor;

/// <summary>
/// The battlefield's skill boxes under the names AI_Battlefield and the event router use;
/// InspireBoxManager holds the boxes.
/// </summary>
public class SkillBoxManage : InspireBoxManager
{
    public SkillBoxManage(AI_Battlefield battlefield) : base(battlefield)
    {
    }

    /// <summary>
    /// Advances the cooldowns of the boxes by one step.
    /// </summary>
    public void IterationNext(float time) { AddTime(time); }

    public void DoAI() { Update(); }

    /// <summary>
    /// New fight: every box is dropped.
    /// </summary>
    public void Reset() { Clear(); }

    /// <summary>
    /// New wave: every box but the passive lasting ones ends at this time.
    /// </summary>
    public void Reset(float time) { EndAll(time); }

    public void M229E47A(float time, InspireBox box) { AddBox(time, box); }

    public void ME459(float time, InspireBox box) { TriggerBox(time, box); }

    public void M234E459(float time) { RemovePending(time); }

    public void M235E459(Action<InspireBox> action) { ForEachNonCdBox(action); }

    public void M236E459(InspireBox box) { RemoveBox(box); }
}
