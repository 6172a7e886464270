// Stand-in for the Unity engine's UnityEngine.Video.VideoPlayer: keeps its source and url; Play makes it
// playing until stopped; no video is decoded or shown.
namespace UnityEngine.Video
{
    public enum VideoSource
    {
        VideoClip = 0,
        Url = 1,
    }

    public partial class VideoPlayer : Behaviour
    {
        bool m_Playing;

        public VideoSource source = VideoSource.VideoClip;
        public string url;
        public double time;

        public bool isPlaying { get { return m_Playing; } }

        public void Play() { m_Playing = true; }
        public void Pause() { m_Playing = false; }
        public void Stop() { m_Playing = false; time = 0; }
    }
}
