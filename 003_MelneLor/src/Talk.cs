using System;

/// <summary>
/// The talk before a fight or stage: StartTalk reports it started (the loading is over) and keeps
/// what to do when it ends; OnTalkEnd, when the talk is closed (or the fight reset), runs that once.
/// </summary>
public class Talk
{
    Action m_OnEnd;

    public void StartTalk(Action onStart, Action onEnd, bool newTalk = true)
    {
        m_OnEnd = onEnd;
        if (onStart != null) onStart();
    }

    public void OnTalkEnd()
    {
        Action onEnd = m_OnEnd;
        m_OnEnd = null;
        if (onEnd != null) onEnd();
    }
}
