/*
 * A camera path point that adds a tilt value, 60 by default.
 */
using UnityEngine;

public class CameraPathTilt : CameraPathPoint
{
    public float tilt = 60;
}
