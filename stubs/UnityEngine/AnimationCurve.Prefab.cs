// Stand-in for the Unity engine's AnimationCurve: the empty curve that a prefab's serialized curve starts from.
namespace UnityEngine
{
    public partial class AnimationCurve
    {
        public AnimationCurve() { }
    }
}
