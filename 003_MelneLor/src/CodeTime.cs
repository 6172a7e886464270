/*
 * Times a block wrapped in a using statement: the constructor records the start, and Dispose logs
 * the elapsed seconds only when they reach leastTime, so the default of 0 always logs.
 */
using System;
using UnityEngine;

class CodeTime : IDisposable
{
    DateTime m_StartTime;
    string m_Name;
    float m_LeastTime;
    public CodeTime(string name, float leastTime = 0)
    {
        m_Name = name;
        m_StartTime = DateTime.Now;
        m_LeastTime = leastTime;
    }

    public void Dispose()
    {
        double timeSpan = (DateTime.Now - m_StartTime).TotalSeconds;
        if (timeSpan >= m_LeastTime)
        {
            Debug.Log(string.Format("coderTime name:\"{0}\" span:{1} seconds", m_Name, timeSpan));
        }
    }
}
