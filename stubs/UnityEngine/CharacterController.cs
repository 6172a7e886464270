// Stand-in for the Unity engine's CharacterController: Move shifts its object by the motion; a downward
// motion stops on the first collider under the controller's foot and reports Below.
namespace UnityEngine
{
    public partial class CharacterController : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;
        public float skinWidth = 0.08f;
        public float slopeLimit = 45f;
        public float stepOffset = 0.3f;

        CollisionFlags m_Flags;
        Vector3 m_Velocity;

        public bool isGrounded { get { return (m_Flags & CollisionFlags.Below) != 0; } }
        public CollisionFlags collisionFlags { get { return m_Flags; } }
        public Vector3 velocity { get { return m_Velocity; } }

        protected override Bounds LocalBounds
        {
            get
            {
                float d = radius * 2f;
                return new Bounds(center, new Vector3(d, height > d ? height : d, d));
            }
        }

        public CollisionFlags Move(Vector3 motion)
        {
            Transform t = transform;
            Vector3 start = t.position;
            CollisionFlags flags = CollisionFlags.None;
            Vector3 target = start + motion;
            if (motion.y < 0f)
            {
                // The foot, after the horizontal part of the move, looks down as far as the motion goes.
                Vector3 foot = new Vector3(target.x, bounds.min.y, target.z);
                float fall = -motion.y;
                RaycastHit[] hits = Physics.RaycastAll(new Ray(foot + Vector3.up * skinWidth, Vector3.down), fall + skinWidth, Physics.DefaultRaycastLayers);
                float best = float.PositiveInfinity;
                foreach (RaycastHit h in hits)
                    if (h.collider != this && !h.collider.isTrigger && h.distance < best)
                        best = h.distance;
                if (!float.IsPositiveInfinity(best))
                {
                    target.y = start.y - (best - skinWidth);
                    flags |= CollisionFlags.Below;
                }
            }
            t.position = target;
            m_Flags = flags;
            float dt = Time.deltaTime;
            m_Velocity = dt > 0f ? (target - start) / dt : Vector3.zero;
            return flags;
        }
    }
}
