using System;
using System.Collections.Generic;
using MelneLor;

/// <summary>
/// Skill projectiles (tracks) in flight. Each step moves them on and drops those that have arrived
/// and applied their effect. A fight is not over while a track flies or while a hold set by a cast
/// (HoldFor) lasts.
/// </summary>
public class EffectTrackManage
{
    AI_Battlefield m_Battlefield;
    List<SkillTrack> m_Tracks = PrivaLix.Create<List<SkillTrack>>(new List<SkillTrack>());
    float m_HoldTime;

    public EffectTrackManage(AI_Battlefield battlefield)
    {
        m_Battlefield = battlefield;
    }

    public bool HasEffectTrack
    {
        get { return m_Tracks.Count > 0 || m_HoldTime > 0; }
    }

    /// <summary>
    /// A track joins at the battlefield's current time.
    /// </summary>
    public void AddTrack(AI_Battlefield battlefield, SkillTrack track)
    {
        track.OnJoin(battlefield, battlefield.TotalLostTime);
        m_Tracks.Add(track);
    }

    /// <summary>
    /// Keeps the fight from ending for at least this long.
    /// </summary>
    public void HoldFor(float time)
    {
        m_HoldTime = Math.Max(m_HoldTime, time);
    }

    public void IterationNext(float time)
    {
        m_HoldTime -= time;
        // A track's effect can launch new tracks, so the ones present now are stepped and the new
        // ones wait for the next step.
        SkillTrack[] tracks = m_Tracks.ToArray();
        for (int i = 0; i < tracks.Length; i++)
        {
            tracks[i].Update(time);
        }
        m_Tracks.RemoveAll(t => !t.IsActive);
    }

    /// <summary>
    /// A new fight starts with no hold.
    /// </summary>
    public void InitTeachTest()
    {
        m_HoldTime = 0;
    }
}
