/*
 * Runs one-shot delayed callbacks on unscaled time, so a timeScale of 0 does not hold them back.
 * QKTimer.Start computes an absolute due time and inserts the timer into QKTimeLine's list, which
 * is kept sorted by due time. UpdateFrame has to be called every frame; it pops and fires each
 * timer whose time has come.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

internal static class QKTimeLine
{
    private static List<QKTimer> m_Timers = new List<QKTimer>();

    public static void UpdateFrame()
    {
        var time = Time.unscaledTime;
        while (m_Timers.Count > 0 && time >= m_Timers[0].CallTime)
        {
            var timer = m_Timers[0];
            // Removed before Call so that a callback may restart its own timer, which Add then
            // reinserts in order.
            m_Timers.RemoveAt(0);
            timer.Call();
        }
    }

    public static void Add(QKTimer timer)
    {
        // Removing first makes a second Start reschedule the timer instead of adding a duplicate
        // entry.
        Remove(timer);
        var callTime = timer.CallTime;
        var count = m_Timers.Count;
        for (var i = 0; i < count; i++)
        {
            var t = m_Timers[i];
            // Strict > places the new timer after others with the same due time, so equal times
            // fire in the order they were added.
            if (t.CallTime > callTime)
            {
                m_Timers.Insert(i, timer);
                return;
            }
        }
        m_Timers.Add(timer);
    }

    public static void Remove(QKTimer timer)
    {
        m_Timers.Remove(timer);
    }
}

public class QKTimer
{
    private float m_CallTime;
    private Action m_Recall;

    public QKTimer()
    {
    }

    public void Start(float duration, Action recall)
    {
        m_CallTime = Time.unscaledTime + (float) duration;
        m_Recall = recall;
        QKTimeLine.Add(this);
    }

    public void Stop()
    {
        QKTimeLine.Remove(this);
    }

    public void Call()
    {
        if (m_Recall != null)
        {
            var callback = m_Recall;
            // Cleared before invoking, so one Start fires the callback at most once.
            m_Recall = null;
            callback();
        }
    }

    public float CallTime
    {
        get { return m_CallTime; }
    }
}
