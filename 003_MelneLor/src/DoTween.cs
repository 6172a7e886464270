/*
 * Static helpers, callable from Lua, that start DOTween tweens on a GameObject's transform and
 * control them. Every tween they start passes through NewTweenSet, which turns auto-kill on and
 * recycling off. AddTweenCompleteEvent links a Lua function to a tween's completion through a
 * QKEvent kept in m_Evts, keyed by the tween. The tween's kill callback disposes that event and
 * removes its entry, so the table shrinks as tweens finish or are killed.
 */
using System.Collections.Generic;
using DG.Tweening;
using LuaInterface;
using UnityEngine;
using DG.Tweening.Plugins.Options;


public class DoTween
{
    static QKEvent _OnComplete = MemoryManage.Create<QKEvent>(new QKEvent());
    static Dictionary<Tween, QKEvent> m_Evts = MemoryManage.Create<Dictionary<Tween, QKEvent>>(new Dictionary<Tween, QKEvent>());

    public static Tween DORotate(GameObject obj, Vector3 endValue, float duration, int mode)
    {
        // Lua passes the rotate mode as a number, which is cast straight to RotateMode.
        RotateMode rotate_mode = (RotateMode)mode;
        return NewTweenSet(obj.transform.DORotate(endValue, duration, rotate_mode));
    }

    public static Tween DOMove(GameObject obj, Vector3 endValue, float duration, Ease e = Ease.Linear)
    {
        return NewTweenSet(obj.transform.DOMove(endValue, duration), e);
    }

    public static Tween DOLocalRotate(GameObject obj, Vector3 endValue, float duration, int mode)
    {
        RotateMode rotate_mode = (RotateMode)mode;
        return NewTweenSet(obj.transform.DOLocalRotate(endValue, duration, rotate_mode));
    }

    public static Tween DOLocalMove(GameObject obj, Vector3 endValue, float duration)
    {
        return NewTweenSet(obj.transform.DOLocalMove(endValue, duration));
    }

    public static T NewTweenSet<T>(T tw, Ease e) where T : Tween
    {
        // Recycling is off so DOTween cannot reuse a killed tween object for a new tween while
        // that object may still be a key in m_Evts.
        return tw.SetAutoKill(true).SetRecyclable(false).SetEase(e);
    }

    public static T NewTweenSet<T>(T tw) where T : Tween
    {
        return tw.SetAutoKill(true).SetRecyclable(false);
    }

    public static T AddTweenCompleteEvent<T>(T tw, LuaTable param, object obj, LuaFunction func) where T :Tween
    {
        LuaEventCallback d = MemoryManage.Create<LuaEventCallback>(new LuaEventCallback());
        d.Init(obj, func);
        QKEvent evt = MemoryManage.Create<QKEvent>(new QKEvent());
        evt.AddCallback(d);
        // Adding a second event to the same tween disposes the first one before replacing it.
        if (m_Evts.ContainsKey(tw))
        {
            m_Evts[tw].Dispose();
        }
        m_Evts[tw] = evt;
        // The closure captures this call's evt and param, so completion passes param to the Lua
        // callback.
        tw.OnComplete(delegate()
        {
            if (evt != null)
            {
                evt.Call(param);
            }
        });
        // With auto-kill on, this also runs right after completion, so the entry is removed once
        // the callback has fired.
        tw.OnKill(delegate
        {
            if (m_Evts.ContainsKey(tw))
            {
                m_Evts[tw].Dispose();
                m_Evts.Remove(tw);
            }
        });

        return tw;
    }

    public static void DoKill(GameObject Obj)
    {
        // Kills every tween whose target is this transform, which fires each tween's OnKill
        // cleanup.
        Obj.transform.DOKill();
    }

    public static void DoPause(GameObject Obj)
    {
        Obj.transform.DOPause();
    }

    public static void DoPlay(GameObject Obj)
    {
        Obj.transform.DOPlay();
    }
}
