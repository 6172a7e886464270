/*
 * Two stateless 2D geometry helpers on raw float coordinates: one clips a segment against a circle
 * centred on the origin, and the other tests whether two segments cross using the parametric
 * cross-product form.
 */
using UnityEngine;

class RangeMeshMath
{
    /// <summary>
    /// Projects the origin onto the line through the segment, then steps ± sqrt(R² − squared
    /// distance) from that foot point; each hit is written only if its distance k from the start
    /// lies within the segment's length, so a true result can still leave both outputs at 65536.
    /// Example: start (−20,0), end (20,0), R 10 gives C 20 and kk 10, so hits at k 10 and 30, which
    /// are (−10,0) and (10,0).
    /// </summary>
    public static bool LineInterCircle(float ptStartx, float ptStarty, float ptEndx, float ptEndy, float Radius,
    out float ptInter1x, out float ptInter1y, out float ptInter2x, out float ptInter2y)
    {
        ptInter1x = ptInter2x = 65536;
        ptInter1y = ptInter2y = 65536;

        float tem = Mathf.Sqrt((ptEndx - ptStartx) * (ptEndx - ptStartx) + (ptEndy - ptStarty) * (ptEndy - ptStarty));
        float dx = (ptEndx - ptStartx) / tem;
        float dy = (ptEndy - ptStarty) / tem;
        float A = ptStartx - 0;
        float B = ptStarty - 0;
        float C = -(A * dx + B * dy);
        float D = C * C;
        float E = A * A + B * B;
        float R2 = Radius * Radius;
        // R2 − E + D is R² minus the squared distance from the origin to the infinite line; a
        // negative value means the line misses the circle.
        if (R2 - E + D < 0)
            return false;

        float kk = Mathf.Sqrt(R2 - E + D);
        float k = C - kk;
        tem = Mathf.Sqrt((ptEndx - ptStartx) * (ptEndx - ptStartx) + (ptEndy - ptStarty) * (ptEndy - ptStarty));
        if (k > -Mathf.Epsilon && k - tem < Mathf.Epsilon)
        {
            ptInter1x = ptStartx + k * dx;
            ptInter1y = ptStarty + k * dy;
        }

        k = C + kk;
        tem = Mathf.Sqrt((ptEndx - ptStartx) * (ptEndx - ptStartx) + (ptEndy - ptStarty) * (ptEndy - ptStarty));
        if (k > -Mathf.Epsilon && k - tem < Mathf.Epsilon)
        {
            ptInter2x = ptStartx + k * dx;
            ptInter2y = ptStarty + k * dy;
        }

        return true;
    }



    public static bool IsSegmentIntersectionWithSegment(
    float segment0Startx, float segment0Starty, float segment0Endx, float segment0Endy,
    float segment1Startx, float segment1Starty, float segment1Endx, float segment1Endy)
    {
        float x0 = segment0Startx;
        float y0 = segment0Starty;
        float vx0 = segment0Endx - segment0Startx;
        float vy0 = segment0Endy - segment0Starty;

        float x1 = segment1Startx;
        float y1 = segment1Starty;
        float vx1 = segment1Endx - segment1Startx;
        float vy1 = segment1Endy - segment1Starty;

        float dx = x1 - x0;
        float dy = y1 - y0;

        // delta is the cross product of the two direction vectors; t = cross(d,v1)/delta is the
        // position along segment 0 and r = cross(d,v0)/delta is the position along segment 1, and
        // both must lie in [0,1]. Example: (0,0)-(2,2) against (0,2)-(2,0) gives delta −8, t 0.5
        // and r 0.5, so the result is true.
        float delta = vx0 * vy1 - vy0 * vx1;
        float deltaT = dx * vy0 - dy * vx0;

        // This is an exact zero test on boxed floats, so near-parallel pairs with a tiny nonzero
        // delta go on to the division.
        if (object.Equals(delta, 0f))
        {
            if (object.Equals(deltaT, 0f))
            {
                return true;//两条线段共线
            }
            else
            {
                return false;//两条线段平行
            }
        }

        float dalteR = dx * vy1 - dy * vx1;

        float t = dalteR / delta;
        float r = deltaT / delta;

        if (t >= 0 && t <= 1 && r >= 0 && r <= 1)
        {
            return true;
        }
        return false;
    }
}
