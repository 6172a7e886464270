using UnityEngine;

/// <summary>
/// Particle helpers for effects.
/// </summary>
public static class ParticleSystemEX
{
    /// <summary>
    /// Sets the playback speed of every particle system in obj and its children.
    /// </summary>
    public static void SetParticleSystemPlaySpeed(GameObject obj, float speed)
    {
        foreach (ParticleSystem ps in obj.GetComponentsInChildren<ParticleSystem>(true))
        {
            ps.playbackSpeed = speed;
        }
    }
}
