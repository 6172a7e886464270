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
        bool m_Created;

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            m_Width = width;
            m_Height = height;
            this.depth = depth;
        }

        public bool Create()
        {
            m_Created = true;
            return true;
        }

        public void Release() { m_Created = false; }
    }
}
