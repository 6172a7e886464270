/*
 * Draws an edge-of-screen marker for a hero whose actor lies outside the scenery camera's view.
 * UpdateWorld stores several values in static fields: the screen-centre point on a horizontal
 * plane 30 units above the battlefield horizon, and the four side faces of the camera's view
 * volume, each as a quad of two near and two far corners. UpdateHero lifts the hero onto that
 * plane and casts a ray from it toward the stored centre. It tests that ray against each face with
 * IntersectTriangle, and a crossing before the centre means the hero is off that side. UpdateWorld
 * must run before UpdateHero so the stored geometry matches the current camera.
 */
using UnityEngine;
using System;
using MelneLor;

internal class OutsideHeroIcon
{
    /// <summary>
    /// Pixel size of the scenery camera, stored by UpdateWorld.
    /// </summary>
    static float ScreenPixelWidth;
    static float ScreenPixelHeight;
    /// <summary>
    /// Height above the battlefield horizon of the plane onto which both the centre point and the
    /// hero positions are projected.
    /// </summary>
    const float OutsideIcoHeight = 30;
    /// <summary>
    /// Local-space distance the icon is pushed from the crossing point toward the screen centre, so
    /// it sits inside the screen edge.
    /// </summary>
    public static float IconOffset = 70;
    /// <summary>
    /// Where the screen-centre ray meets the icon plane; every hero ray is aimed at this point.
    /// </summary>
    static Vector3 screenCenterWorldCoord = Vector3.zero;

    /// <summary>
    /// Left face of the view volume: 1 and 2 are the near origins of the rays through viewport
    /// (0,1) and (0,0), and 3 and 4 are the points 50000 units along those same rays.
    /// </summary>
    static Vector3 lv1;
    static Vector3 lv2;
    static Vector3 lv3;
    static Vector3 lv4;

    /// <summary>
    /// Right face, laid out like the left one for viewport x = 1.
    /// </summary>
    static Vector3 rv1;
    static Vector3 rv2;
    static Vector3 rv3;
    static Vector3 rv4;

    /// <summary>
    /// Top face: 1 and 3 come from viewport (0,1), 2 and 4 from (1,1).
    /// </summary>
    static Vector3 uv1;
    static Vector3 uv2;
    static Vector3 uv3;
    static Vector3 uv4;

    /// <summary>
    /// Bottom face: 1 and 3 come from viewport (0,0), 2 and 4 from (1,0).
    /// </summary>
    static Vector3 dv1;
    static Vector3 dv2;
    static Vector3 dv3;
    static Vector3 dv4;

    /// <summary>
    /// Returns early when there is no scenery camera, which leaves the previous geometry in place.
    /// </summary>
    public static void UpdateWorld()
    {
        var cam = DP_BattlefieldDraw.Single.VisibleMode.SceneryCamera;
        if (cam == null)
        {
            return;
        }

        // With a downward normal and distance Horizon + 30, the plane is the set of points whose y
        // equals Horizon + 30.
        var plane = MemoryManage.Create(new Plane(Vector3.down, MonoEX.SingletonAuto<DP_Battlefield>.Single.Horizon + OutsideIcoHeight));
        var screenCenterRay = cam.ViewportPointToRay(MemoryManage.Create(new Vector3(0.5f, 0.5f, 0)));
        float centerRayDist;
        plane.Raycast(screenCenterRay, out centerRayDist);
        screenCenterWorldCoord = screenCenterRay.GetPoint(centerRayDist);
        ScreenPixelWidth = cam.pixelWidth;
        ScreenPixelHeight = cam.pixelHeight;

        var lr = cam.ViewportPointToRay(MemoryManage.Create(new Vector3(0, 1, 0)));
        var ll = cam.ViewportPointToRay(MemoryManage.Create(new Vector3(0, 0, 0)));
        lv1 = lr.origin;
        lv2 = ll.origin;
        // Far corners are taken 50000 units along each ray, so each face is a long quad that hero
        // rays can cross anywhere within that reach.
        lv3 = lr.GetPoint(50000);
        lv4 = ll.GetPoint(50000);

        var rr = cam.ViewportPointToRay(MemoryManage.Create(new Vector3(1, 1, 0)));
        var rl = cam.ViewportPointToRay(MemoryManage.Create(new Vector3(1, 0, 0)));
        rv1 = rr.origin;
        rv2 = rl.origin;
        rv3 = rr.GetPoint(50000);
        rv4 = rl.GetPoint(50000);

        var ur = cam.ViewportPointToRay(MemoryManage.Create(new Vector3(0, 1, 0)));
        var ul = cam.ViewportPointToRay(MemoryManage.Create(new Vector3(1, 1, 0)));
        uv1 = ur.origin;
        uv2 = ul.origin;
        uv3 = ur.GetPoint(50000);
        uv4 = ul.GetPoint(50000);

        var dr = cam.ViewportPointToRay(MemoryManage.Create(new Vector3(0, 0, 0)));
        var dl = cam.ViewportPointToRay(MemoryManage.Create(new Vector3(1, 0, 0)));
        dv1 = dr.origin;
        dv2 = dl.origin;
        dv3 = dr.GetPoint(50000);
        dv4 = dl.GetPoint(50000);
    }

    /// <summary>
    /// Shows or hides the hero's outside icon and, when shown, places it and turns its arrow.
    /// </summary>
    public static void UpdateHero(IOutsidHeroAttr attr)
    {
        Transform trans;
        float radius;
        DP_BattlefieldDraw.Single.VisibleMode.GetActorTransform(attr.ActorID, out trans, out radius);
        if (trans == null)
        {
            return;
        }

        var heroWorldCoord = trans.position;
        // Flattening the hero onto the icon plane keeps the test ray level with the centre point,
        // whatever the actor's height.
        heroWorldCoord.y = MonoEX.SingletonAuto<DP_Battlefield>.Single.Horizon + OutsideIcoHeight;

        // Normalised, so every distance returned by IntersectTriangle is in world units.
        var dir = (screenCenterWorldCoord - heroWorldCoord).normalized;
        float l1_dist, l2_dist, a2_dist, h3_dist, v_dist, u_dist;
        // Each face is tested as two triangles, and the second is tried only when the first
        // misses; together the two cover the whole quad.
        bool l1_hit = IntersectTriangle(ref heroWorldCoord, ref dir, ref lv1, ref lv3, ref lv4, out l1_dist, out v_dist, out h3_dist);
        if (!l1_hit)
            l1_hit = IntersectTriangle(ref heroWorldCoord, ref dir, ref lv1, ref lv4, ref lv2, out l1_dist, out v_dist, out h3_dist);

        bool l2_hit = IntersectTriangle(ref heroWorldCoord, ref dir, ref rv1, ref rv2, ref rv3, out l2_dist, out v_dist, out h3_dist);
        if (!l2_hit)
            l2_hit = IntersectTriangle(ref heroWorldCoord, ref dir, ref rv2, ref rv3, ref rv4, out l2_dist, out v_dist, out h3_dist);

        bool a2_hit = IntersectTriangle(ref heroWorldCoord, ref dir, ref uv1, ref uv3, ref uv4, out a2_dist, out v_dist, out h3_dist);
        if (!a2_hit)
            a2_hit = IntersectTriangle(ref heroWorldCoord, ref dir, ref uv1, ref uv4, ref uv2, out a2_dist, out v_dist, out h3_dist);

        // Here v_dist receives the bottom face's distance, replacing the barycentric values the
        // earlier calls wrote into it.
        bool v_hit = IntersectTriangle(ref heroWorldCoord, ref dir, ref dv1, ref dv3, ref dv4, out v_dist, out u_dist, out h3_dist);
        if (!v_hit)
            v_hit = IntersectTriangle(ref heroWorldCoord, ref dir, ref dv1, ref dv4, ref dv2, out v_dist, out u_dist, out h3_dist);

        float heroToCenterDist = Vector3.Distance(screenCenterWorldCoord, heroWorldCoord);
        bool outside = false;
        var worldCoord = Vector3.zero;
        // A hit counts only when it lies more than 10 units from the hero and before the centre,
        // which puts the hero beyond that face. Example: if the hero is 300 from the centre and
        // the left face is hit at 120, the marker goes to hero + dir * 120.
        if (l1_hit && l1_dist > 10 && l1_dist < heroToCenterDist)
        {
            worldCoord = heroWorldCoord + dir * l1_dist;
            outside = true;
        }

        if (l2_hit && l2_dist > 10 && l2_dist < heroToCenterDist)
        {
            worldCoord = heroWorldCoord + dir * l2_dist;
            outside = true;
        }

        if (a2_hit && a2_dist > 10 && a2_dist < heroToCenterDist)
        {
            worldCoord = heroWorldCoord + dir * a2_dist;
            outside = true;
        }

        // Faces are checked in the order left, right, top, bottom, and a later match overwrites an
        // earlier one.
        if (v_hit && v_dist > 10 && v_dist < heroToCenterDist)
        {
            worldCoord = heroWorldCoord + dir * v_dist;
            outside = true;
        }

        attr.UIOutsideIco.SetActive(outside);
        if (outside)
        {
            var screenCoord = DP_BattlefieldDraw.Single.VisibleMode.SceneryCamera.WorldToScreenPoint(worldCoord);
            // Depth 2.8 in front of the UI camera, the same distance used for its centre point
            // below, so both points lie on one plane.
            screenCoord.z = 2.8f;

            var battleCam = DP_BattlefieldDraw.Single.VisibleMode.UICamera;
            var battleWorldCoord = battleCam.ScreenToWorldPoint(screenCoord);
            var battleScreenCenterRay = battleCam.ViewportPointToRay(MemoryManage.Create(new Vector3(0.5f, 0.5f, 0)));
            var battleScreenCenterVec = battleScreenCenterRay.GetPoint(2.8f);

            // Points from the icon toward the UI screen centre, in UI world space.
            var dirToIcon = battleScreenCenterVec - battleWorldCoord;
            dirToIcon.Normalize();

            // Setting the world position first and then editing localPosition applies IconOffset
            // in the parent's local units.
            attr.UIOutsideIco.transform.position = battleWorldCoord;
            var offset = attr.UIOutsideIco.transform.localPosition;
            offset.x += dirToIcon.x * IconOffset;
            offset.y += dirToIcon.y * IconOffset;
            attr.UIOutsideIco.transform.localPosition = offset;

            // The negated direction points from the screen centre outward toward the hero, so the
            // arrow is rolled about z to face off-screen.
            attr.UIOutsideArrow.transform.localRotation = Quaternion.Euler(MemoryManage.Create(new Vector3(0f, 0f, AIExtension.Atan2(-dirToIcon.x, -dirToIcon.y) * Mathf.Rad2Deg)));
        }
    }

    /// <summary>
    /// Möller–Trumbore ray–triangle test that accepts either winding. On a hit it returns the
    /// distance t along dir and barycentric u and v; t stays 0 on a miss and negative t is not
    /// rejected. Example: origin (0,0,0), dir (0,0,1) and triangle (0,0,5),(1,0,5),(0,1,5) give det
    /// -1, which is flipped to 1, then u 0, v 0 and t 5.
    /// </summary>
    public static bool IntersectTriangle(ref Vector3 orig, ref Vector3 dir, ref Vector3 v0, ref Vector3 v1, ref Vector3 v2, out float t, out float u, out float v)
    {
        t = u = v = 0;

        // find vectors for two edges sharing vert0
        var edge1 = v1 - v0;
        var edge2 = v2 - v0;

        // begin calculating determinant - also used to calculate U parameter
        var pvec = Vector3.Cross(dir, edge2);

        // if determinant is near zero, ray lies in plane of triangle
        float det = Vector3.Dot(edge1, pvec);

        const float kCullEpsilon = 0.0001F; // "size" of the triangle/backface culling. Increase if near parallel rays incorrectly return hits.

        Vector3 tvec;
        // A negative determinant means the ray meets the triangle's back; flipping both tvec and
        // det lets the same bound checks serve both sides.
        if (det > 0)
        {
            tvec = orig - v0;
        }
        else
        {
            tvec = v0 - orig;
            det = -det;
        }

        // Near-zero determinant: the ray is almost parallel to the triangle plane.
        if (det < kCullEpsilon)
            return false;

        // calculate U parameter and test bound
        u = Vector3.Dot(tvec, pvec);
        // u and v are still scaled by det, so they are bounded against det rather than 1, and the
        // division is deferred until a hit is certain.
        if (u < 0.0f || u > det)
            return false;

        // prepare to test V parameter
        var qvec = Vector3.Cross(tvec, edge1);

        v = Vector3.Dot(dir, qvec);
        if (v < 0.0f || u + v > det)
            return false;

        t = Vector3.Dot(edge2, qvec);

        float fInvDet = 1.0f / det;
        t *= fInvDet;
        u *= fInvDet;
        v *= fInvDet;
        return true;
    }
}
