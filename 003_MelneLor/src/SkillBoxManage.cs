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
}
