// Stand-in for the Unity engine's Light and LightShadows: keeps its settings; nothing is lit.
namespace UnityEngine
{
    public enum LightShadows
    {
        None = 0,
        Hard = 1,
        Soft = 2,
    }

    public partial class Light : Behaviour
    {
        public LightShadows shadows = LightShadows.None;
        public int cullingMask = -1;
    }
}
