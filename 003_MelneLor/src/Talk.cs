using System;

/// <summary>
/// The talk before a fight or stage: StartTalk reports it started (the loading is over), and as there is
/// nothing to say the talk then ends, running what to do at its end once (OnTalkEnd).
/// </summary>
public class Talk
{
    Action m_OnEnd;

    public void StartTalk(Action onStart, Action onEnd, bool newTalk = true)
    {
        m_OnEnd = onEnd;
        if (onStart != null) onStart();
        OnTalkEnd();
    }

    public void OnTalkEnd()
    {
        Action onEnd = m_OnEnd;
        m_OnEnd = null;
        if (onEnd != null) onEnd();
    }
}
