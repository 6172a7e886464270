// Stand-in for the Unity engine's Physics queries: a ray is tested against the world-space bounds of every
// enabled collider on an active object whose layer is in the mask (against the triangles of a mesh
// collider's mesh); hits come nearest first.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Physics
    {
        // Every layer but "Ignore Raycast" (2).
        public const int DefaultRaycastLayers = ~(1 << 2);

        // Where the ray enters the box (slab test), or false when it misses it within maxDistance.
        static bool Intersect(Ray ray, Bounds b, float maxDistance, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            float tMin = 0f, tMax = maxDistance;
            int axisIn = -1;
            float signIn = 0f;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = ray.origin[axis], d = ray.direction[axis];
                float lo = b.min[axis], hi = b.max[axis];
                if (Math.Abs(d) < 1e-9f)
                {
                    if (o < lo || o > hi)
                        return false;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                float s = -1f;
                if (t1 > t2)
                {
                    float tmp = t1; t1 = t2; t2 = tmp;
                    s = 1f;
                }
                if (t1 > tMin)
                {
                    tMin = t1;
                    axisIn = axis;
                    signIn = s;
                }
                if (t2 < tMax)
                    tMax = t2;
                if (tMin > tMax)
                    return false;
            }
            // A ray that starts inside a box never moves tMin off 0, so here it hits at distance 0
            // with a zero normal; Unity's raycasts do not detect a collider that contains the
            // ray's origin.
            distance = tMin;
            if (axisIn >= 0)
                normal[axisIn] = signIn;
            return true;
        }

        static List<RaycastHit> Cast(Ray ray, float maxDistance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0)
                    continue;
                MeshCollider mc = c as MeshCollider;
                if (mc != null && mc.HasTriangles)
                {
                    RaycastHit meshHit;
                    if (mc.RaycastTriangles(ray, maxDistance, out meshHit))
                        hits.Add(meshHit);
                    continue;
                }
                float distance;
                Vector3 normal;
                if (!Intersect(ray, c.bounds, maxDistance, out distance, out normal))
                    continue;
                RaycastHit hit = new RaycastHit();
                hit.collider = c;
                hit.distance = distance;
                hit.point = ray.GetPoint(distance);
                hit.normal = normal;
                hits.Add(hit);
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit> hits = Cast(ray, maxDistance, layerMask);
            hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
            return hits.Count > 0;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
        }

        public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Cast(ray, maxDistance, layerMask).Count > 0;
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            // Results come sorted nearest first here, while Unity leaves the order of RaycastAll
            // results undefined.
            return Cast(ray, maxDistance, layerMask).ToArray();
        }
    }
}
