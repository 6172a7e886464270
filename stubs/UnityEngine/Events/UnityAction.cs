// Stand-in for the Unity engine (UnityEngine.Events.UnityAction): a callback without arguments.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
