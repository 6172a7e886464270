using System;

/// <summary>
/// The sounds the fight keeps playing in memory, faded out at the end of a fight. Nothing in the tree
/// hands it a sound, so it holds none: a fade ends at once.
/// </summary>
public class MemoryAudioManager
{
    /// <summary>
    /// Every sound kept here stops; onDone (may be null) is called after.
    /// </summary>
    public void FadeOut(Action onDone)
    {
        if (onDone != null)
        {
            onDone();
        }
    }

    public void Reset()
    {
    }
}
