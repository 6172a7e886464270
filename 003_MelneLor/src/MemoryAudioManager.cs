using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sounds the fight keeps playing in memory (music and ambience held on an AudioSource). At the
/// end of a fight they fade out; a new fight starts with none.
/// </summary>
public class MemoryAudioManager
{
    List<AudioSource> m_Playing = PrivaLix.Create<List<AudioSource>>(new List<AudioSource>());

    /// <summary>
    /// Every sound kept here stops; onDone (may be null) is called after.
    /// </summary>
    public void FadeOut(Action onDone)
    {
        for (int i = 0; i < m_Playing.Count; i++)
        {
            if (m_Playing[i] != null)
            {
                m_Playing[i].Stop();
            }
        }
        m_Playing.Clear();
        if (onDone != null)
        {
            onDone();
        }
    }

    public void Reset()
    {
        m_Playing.Clear();
    }
}
