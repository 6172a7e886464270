using System;
using UnityEngine;

/// <summary>
/// Flies a UI object back to a world position: Go puts it on the object, StartFly starts it; the
/// flight takes 1/strength seconds and then calls back.
/// </summary>
public class UIFly : MonoBehaviour
{
    Vector3 m_From;
    Vector3 m_To;
    float m_Duration;
    float m_Time;
    bool m_Flying;
    Action m_OnEnd;

    public static UIFly Go(GameObject go, Vector3 to, float strength)
    {
        UIFly fly = go.AutoInstance<UIFly>();
        fly.m_To = to;
        fly.m_Duration = strength > 0f ? 1f / strength : 0f;
        return fly;
    }

    public void StartFly(Action onEnd)
    {
        m_From = transform.position;
        m_Time = 0f;
        m_OnEnd = onEnd;
        m_Flying = true;
    }

    void Update()
    {
        if (!m_Flying) return;
        m_Time += Time.deltaTime;
        float t = m_Duration > 0f ? Mathf.Clamp01(m_Time / m_Duration) : 1f;
        transform.position = Vector3.Lerp(m_From, m_To, t);
        if (t < 1f) return;
        m_Flying = false;
        if (m_OnEnd != null) m_OnEnd();
    }
}
