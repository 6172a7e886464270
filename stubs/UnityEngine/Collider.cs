// Stand-in for the Unity engine's colliders (Collider, BoxCollider, CapsuleCollider,
// MeshCollider): each gives its world-space bounds, which Physics.Raycast tests against.
namespace UnityEngine
{
    public partial class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        // The box in the object's own space that this collider fills.
        protected virtual Bounds LocalBounds { get { return new Bounds(Vector3.zero, Vector3.zero); } }

        // The world-space box around LocalBounds as placed by the transform.
        public Bounds bounds
        {
            // Computed even for a disabled collider; Unity gives an empty box when the collider or
            // its object is disabled.
            get
            {
                Bounds local = LocalBounds;
                Vector3 c = local.center, e = local.extents;
                Vector3 min = Vector3.zero, max = Vector3.zero;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = transform.TransformPoint(new Vector3(
                        c.x + ((i & 1) == 0 ? -e.x : e.x),
                        c.y + ((i & 2) == 0 ? -e.y : e.y),
                        c.z + ((i & 4) == 0 ? -e.z : e.z)));
                    min = i == 0 ? corner : Vector3.Min(min, corner);
                    max = i == 0 ? corner : Vector3.Max(max, corner);
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        protected override Bounds LocalBounds { get { return new Bounds(center, size); } }
    }

    public partial class CapsuleCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;
        // The axis of the capsule: 0 x, 1 y, 2 z.
        public int direction = 1;

        protected override Bounds LocalBounds
        {
            get
            {
                float d = radius * 2f, h = height > d ? height : d;
                return new Bounds(center, new Vector3(direction == 0 ? h : d, direction == 1 ? h : d, direction == 2 ? h : d));
            }
        }
    }

    public partial class MeshCollider : Collider
    {
        public Mesh sharedMesh;

        protected override Bounds LocalBounds
        {
            get { return sharedMesh != null ? sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.zero); }
        }

        internal bool HasTriangles { get { return sharedMesh != null && sharedMesh.triangles.Length >= 3; } }

        // The nearest triangle of the mesh, as placed by the transform, that the ray meets within maxDistance
        // (Moller-Trumbore); the hit carries the texture coordinate there.
        internal bool RaycastTriangles(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Vector3[] verts = sharedMesh.vertices;
            Vector2[] uv = sharedMesh.uv;
            int[] tris = sharedMesh.triangles;
            for (int i = 0; i < verts.Length; i++)
                verts[i] = transform.TransformPoint(verts[i]);
            float best = maxDistance;
            bool found = false;
            for (int t = 0; t + 2 < tris.Length; t += 3)
            {
                Vector3 a = verts[tris[t]], b = verts[tris[t + 1]], c = verts[tris[t + 2]];
                Vector3 e1 = b - a, e2 = c - a;
                Vector3 p = Vector3.Cross(ray.direction, e2);
                float det = Vector3.Dot(e1, p);
                if (Mathf.Abs(det) < 1e-9f)
                    continue;
                Vector3 s = ray.origin - a;
                float u = Vector3.Dot(s, p) / det;
                if (u < 0f || u > 1f)
                    continue;
                Vector3 q = Vector3.Cross(s, e1);
                float v = Vector3.Dot(ray.direction, q) / det;
                if (v < 0f || u + v > 1f)
                    continue;
                float d = Vector3.Dot(e2, q) / det;
                if (d < 0f || d > best)
                    continue;
                best = d;
                found = true;
                hit.distance = d;
                hit.point = ray.GetPoint(d);
                hit.normal = Vector3.Cross(e1, e2).normalized;
                hit.triangleIndex = t / 3;
                hit.barycentricCoordinate = new Vector3(1f - u - v, u, v);
                if (uv.Length == verts.Length)
                    hit.textureCoord = uv[tris[t]] * (1f - u - v) + uv[tris[t + 1]] * u + uv[tris[t + 2]] * v;
            }
            hit.collider = this;
            return found;
        }
    }
}
