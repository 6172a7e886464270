// Stand-in for the Unity engine's Material: the main texture's offset and scale (kept, not drawn).
namespace UnityEngine
{
    public partial class Material
    {
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
    }
}
