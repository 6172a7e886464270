// Stand-in for the Unity engine's contact records (Collision, ControllerColliderHit) and CollisionFlags.
namespace UnityEngine
{
    [System.Flags]
    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4,
    }

    public partial class Collision
    {
        public Collider collider;

        /// <summary>
        /// Here gameObject and transform always come from the collider, while Unity's Collision
        /// returns those of the hit Rigidbody when there is one.
        /// </summary>
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public partial class ControllerColliderHit
    {
        public CharacterController controller;
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;

        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }
}
