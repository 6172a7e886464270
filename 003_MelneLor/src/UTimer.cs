/*
 * Ties one Timer to this component's lifetime. Reset replaces any existing timer with a new one
 * whose completion and kill callbacks raise this component's events. Enabling the component plays
 * the timer, disabling it pauses the timer, and destroying the component kills it.
 */
using System;
using MonoEX;
using UnityEngine;

class UTimer : MonoBehaviour
{
    /// <summary>
    /// 外部定时器的行为句柄
    /// </summary>
    Timer m_Timer;

    /// <summary>
    /// 返回当前的定时器
    /// </summary>
    /// <param name="live"></param>
    /// <returns></returns>
    public Timer Reset(float live)
    {
        if (m_Timer != null)
        {
            m_Timer.Kill();
        }
        // The callbacks read the events only when they fire, so handlers subscribed after Reset
        // still run.
        m_Timer = MemoryManage.Create(new Timer(live))
            .OnComplete(()=>{
                if(OnComplete != null)
                    OnComplete();
            })
            .OnKill(()=>{
                if(OnKill != null)
                    OnKill();
            });
        // On a disabled component the new timer stays unstarted until OnEnable plays it.
        if (enabled) m_Timer.Play();
        return m_Timer;
    }

    public Timer TimerHandel
    {
        get { return m_Timer; }
    }

    public event Action OnComplete;

    public event Action OnKill;

    /// <summary>
    /// 当行为生效
    /// </summary>
    void OnEnable()
    {
        if (m_Timer == null) {
            return;
        }
        m_Timer.Play();
    }

    /// <summary>
    /// 当行为失效
    /// </summary>
    void OnDisable()
    {
        if (m_Timer == null) {
            return;
        }
        m_Timer.Pause();
    }

    void OnDestroy()
    {
        if (m_Timer != null)
        {
            m_Timer.Kill();
        }
    }
}
