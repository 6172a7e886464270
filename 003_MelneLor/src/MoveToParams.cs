using System;
using UnityEngine;

/// <summary>
/// One move NavManager plays for another player: the route, the facing (yaw), the speed and what to
/// call when it is done.
/// </summary>
public class MoveToParams
{
    public Vector3[] m_route;
    public float m_yaw;
    public float m_speed;
    public Action<bool> m_callback;

    public MoveToParams(Vector3[] route, float yaw, float speed, Action<bool> callback)
    {
        m_route = route;
        m_yaw = yaw;
        m_speed = speed;
        m_callback = callback;
    }
}
