// Stand-in for the Unity engine's Sprite: a named part of a texture.
namespace UnityEngine
{
    public partial class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
    }
}
