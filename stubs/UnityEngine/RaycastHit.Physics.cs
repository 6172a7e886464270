// Stand-in for the Unity engine's RaycastHit, the collider side that Physics fills: the collider hit and
// its transform.
namespace UnityEngine
{
    public partial struct RaycastHit
    {
        public Collider collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }
}
