// Stand-in for the Unity engine's ParticleSystem: remembers whether it plays and how far it was
// simulated; no particle is emitted or drawn.
namespace UnityEngine
{
    public partial class ParticleSystem : Component
    {
        bool m_Playing;
        public float time;

        public bool isPlaying { get { return m_Playing; } }
        public bool isStopped { get { return !m_Playing; } }

        // withChildren also plays the systems under this one.
        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
                ps.m_Playing = true;
        }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.m_Playing = false;
                ps.time = 0f;
            }
        }

        public void Simulate(float t, bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.time = t;
                ps.m_Playing = false;
            }
        }

        public void Simulate(float t) { Simulate(t, true); }

        ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { this };
        }
    }
}
