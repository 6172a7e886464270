// Stand-in for the Unity engine's CharacterController: Move shifts its object by the motion; a downward
// motion stops on the first collider under the controller's foot and reports Below.
namespace UnityEngine
{
    public partial class CharacterController : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;
        const float skinWidth = 0.08f;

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
            return flags;
        }
    }
}
