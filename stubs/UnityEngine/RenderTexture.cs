// Stand-in for the Unity engine's RenderTexture: a texture that a camera would draw into; it keeps its
// size and settings, and nothing is drawn into it.
namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        ARGBHalf = 2,
        Default = 7,
    }

    public partial class RenderTexture : Texture
    {
        public int depth;
        public bool useMipMap;
        public RenderTextureFormat format;
        bool m_Created;

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            m_Width = width;
            m_Height = height;
            this.depth = depth;
            this.format = format;
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            return new RenderTexture(width, height, depthBuffer, format);
        }

        public static void ReleaseTemporary(RenderTexture temp) { temp.Release(); }

        public bool Create()
        {
            m_Created = true;
            return true;
        }

        public void Release() { m_Created = false; }
    }
}
