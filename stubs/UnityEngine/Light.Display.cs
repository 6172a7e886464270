// Stand-in for the Unity engine's Light colour: kept as set (white by default); nothing is lit.
namespace UnityEngine
{
    public partial class Light
    {
        public Color color = Color.white;
    }
}
