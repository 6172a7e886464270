// Stand-in for the Unity engine's ParticleSystem: the playback speed (kept, nothing is simulated by it).
namespace UnityEngine
{
    public partial class ParticleSystem
    {
        public float playbackSpeed { get; set; } = 1f;
    }
}
