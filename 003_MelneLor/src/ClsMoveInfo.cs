/*
 * Plain movement record for one unit, whose constructor fills only uid, pos, yaw and speed.
 */
using UnityEngine;

public class ClsMoveInfo
{

    public int uid;
    public Vector3 pos;
    public Vector3 rot;
    public float speed;
    public float yaw;
    public Vector3 navDescription;
    public Vector3 nextPath;
    public EMoveType mType;

    public ClsMoveInfo(int u, Vector3 p, float y, float s)
    {
        this.uid = u;
        this.pos = p;
        this.yaw = y;
        this.speed = s;
    }
}
