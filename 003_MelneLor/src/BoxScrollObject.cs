using UnityEngine;

/// <summary>
/// Scrolls its own transform. A drag past the limiter's Area is damped and held inside SoftArea;
/// after the drag it carries on with the drag's speed for InertiaTimeLimit seconds (slowed by
/// Inertia each frame), then moves back into Area at ReboundVelocity.
/// </summary>
public class BoxScrollObject : ScrollObject
{
    Vector3 m_LogicPosition;
    Vector3 m_Velocity;
    float m_InertiaTime;
    bool m_Dragging;

    void Awake()
    {
        m_LogicPosition = transform.position;
        if (Limiter == null)
        {
            GameObject go = GameObject.Find("/ScrollAreaLimiter");
            if (go != null) Limiter = go.GetComponent<ScrollAreaLimiter>();
        }
    }

    public override Vector3 ScrollLogicPosition { get { return m_LogicPosition; } }

    public override void MoveTo(Vector3 pos)
    {
        m_Dragging = true;
        Vector3 last = m_LogicPosition;
        if (Limiter != null)
        {
            Vector3 inArea = ScrollAreaLimiter.Clamp(pos, Limiter.Area);
            pos = ScrollAreaLimiter.Clamp(inArea + (pos - inArea) * Limiter.Damped, Limiter.SoftArea);
        }
        m_LogicPosition = pos;
        if (Time.deltaTime > 0) m_Velocity = (pos - last) / Time.deltaTime;
        transform.position = m_LogicPosition;
    }

    public override void MoveEnd()
    {
        m_Dragging = false;
        m_InertiaTime = 0;
    }

    public override void JumpTo(Vector3 pos)
    {
        if (Limiter != null) pos = ScrollAreaLimiter.Clamp(pos, Limiter.Area);
        m_LogicPosition = pos;
        m_Velocity = Vector3.zero;
        m_InertiaTime = float.MaxValue;
        transform.position = m_LogicPosition;
    }

    void Update()
    {
        if (m_Dragging || Limiter == null) return;
        float dt = Time.deltaTime;
        if (m_InertiaTime < Limiter.InertiaTimeLimit)
        {
            m_InertiaTime += dt;
            m_Velocity *= Limiter.Inertia;
            m_LogicPosition = ScrollAreaLimiter.Clamp(m_LogicPosition + m_Velocity * dt, Limiter.SoftArea);
        }
        else
        {
            Vector3 target = ScrollAreaLimiter.Clamp(m_LogicPosition, Limiter.Area);
            m_LogicPosition = Vector3.MoveTowards(m_LogicPosition, target, Limiter.ReboundVelocity * dt);
        }
        transform.position = m_LogicPosition;
    }
}
