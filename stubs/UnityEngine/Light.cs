// Stand-in for the Unity engine's Light: keeps its settings; nothing is lit.
namespace UnityEngine
{
    public partial class Light : Behaviour
    {
        public LightShadows shadows = LightShadows.None;
        public int cullingMask = -1;
    }
}
