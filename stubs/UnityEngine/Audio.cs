// Stand-in for the Unity engine's audio (AudioClip, AudioSource, AudioListener): they keep what is set;
// playing makes isPlaying true until stopped; a source set to play on awake plays its clip when its object
// becomes active (EngineLoop); no sound is made.
namespace UnityEngine
{
    public partial class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);
    }

    public partial class AudioSource : Behaviour
    {
        bool m_Playing;

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool playOnAwake = true;
        public float time;
        public float spatialBlend;
        public float dopplerLevel = 1f;
        public float minDistance = 1f;
        public float maxDistance = 500f;

        public bool isPlaying { get { return m_Playing && isActiveAndEnabled; } }

        public void Play() { m_Playing = clip != null; }
        public void Stop() { m_Playing = false; time = 0f; }
        public void Pause() { m_Playing = false; }
    }

    public partial class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }
}
