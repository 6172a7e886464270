// Stand-in for the Unity engine's Collider2D: a component that can be switched off (NGUI's drag-and-drop does).
namespace UnityEngine
{
    public partial class Collider2D : Behaviour
    {
    }
}
