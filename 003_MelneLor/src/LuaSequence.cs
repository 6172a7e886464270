/*
 * Wraps a DOTween Sequence for Lua as a fluent builder: each method changes the wrapped sequence
 * and returns the same wrapper, so calls chain. Composition methods pass the other wrapper's inner
 * sequence to DOTween. Callback methods wrap a Lua function and its context object in a pooled
 * LuaEventCallback inside a QKEvent, then attach that event to the TweenEvts record for the
 * sequence. When no record is returned for the sequence, they register nothing and still return
 * the wrapper.
 */
using LuaInterface;
using UnityEngine;
using DG.Tweening;

public class LuaSequence
{
    /// <summary>
    /// Created in the constructor. Lua can replace it through the wrapper's setter, and every later
    /// call then acts on the new sequence.
    /// </summary>
    public Sequence m_sequece;
    public LuaSequence()
    {
        m_sequece = DOTween.Sequence();
    }
    public LuaSequence Prepend(LuaSequence t)
    {
        m_sequece.Prepend(t.m_sequece);
        return this;
    }
    public LuaSequence PrependInterval(float interval)
    {
        m_sequece.PrependInterval(interval);
        return this;
    }
    public LuaSequence Insert(float atPosition, LuaSequence t)
    {
        m_sequece.Insert(atPosition, t.m_sequece);
        return this;
    }
    public LuaSequence Join(LuaSequence t)
    {
        m_sequece.Join(t.m_sequece);
        return this;
    }
    public LuaSequence Append(LuaSequence t)
    {
        m_sequece.Append(t.m_sequece);
        return this;
    }
    public LuaSequence AppendInterval(float interval)
    {
        m_sequece.AppendInterval(interval);
        return this;
    }
    public LuaSequence OnKill(object obj, LuaFunction luaFun)
    {
        var evts = TweenEvts.GetEvts(m_sequece);
        // With no event record, the Lua function is never registered, but the wrapper is still
        // returned so a chained call keeps working.
        if (evts == null)
            return this;
        LuaEventCallback onKill = MemoryManage.Create<LuaEventCallback>(new LuaEventCallback());
        onKill.Init(obj, luaFun);

        var evt = MemoryManage.Create<QKEvent>(new QKEvent());
        evt.AddCallback(onKill);
        // This sets the record's OnKill slot directly, unlike the positional callbacks below,
        // which go through AddOtherEvt.
        evts.OnKill = evt;
        return this;
    }
    public LuaSequence OnComplete(object obj, LuaFunction luaFun)
    {
        var evts = TweenEvts.GetEvts(m_sequece);
        if (evts == null)
            return this;
        LuaEventCallback onComplate = MemoryManage.Create<LuaEventCallback>(new LuaEventCallback());
        onComplate.Init(obj, luaFun);

        var evt = MemoryManage.Create<QKEvent>(new QKEvent());
        evt.AddCallback(onComplate);
        evts.OnComplete = evt;
        return this;
    }
    public LuaSequence Kill(bool complate = false)
    {
        // With complate true, DOTween moves the sequence to its end state before killing it.
        m_sequece.Kill(complate);
        return this;
    }

#region Callback
    public LuaSequence PrependCallback(object obj, LuaFunction luaFun)
    {
        var evts = TweenEvts.GetEvts(m_sequece);
        if (evts == null)
            return this;
        LuaEventCallback call = MemoryManage.Create<LuaEventCallback>(new LuaEventCallback());
        call.Init(obj, luaFun);

        var evt = MemoryManage.Create<QKEvent>(new QKEvent());
        evt.AddCallback(call);
        // The event is kept on the record and also captured by the closure that DOTween runs at
        // the callback's position.
        evts.AddOtherEvt(evt);
        m_sequece.PrependCallback(()=>
        {
            // The using block disposes the event right after it fires.
            using (evt){
                evt.Call(null);
            }
        });
        return this;
    }
    public LuaSequence InsertCallback(float atPosition, object obj, LuaFunction luaFun)
    {
        var evts = TweenEvts.GetEvts(m_sequece);
        if (evts == null)
            return this;
        LuaEventCallback call = MemoryManage.Create<LuaEventCallback>(new LuaEventCallback());
        call.Init(obj, luaFun);

        var evt = MemoryManage.Create<QKEvent>(new QKEvent());
        evt.AddCallback(call);
        evts.AddOtherEvt(evt);
        // atPosition is seconds from the sequence start; for example, 0.5 fires half a second in.
        m_sequece.InsertCallback(atPosition, () =>
        {
            using (evt)
            {
                evt.Call(null);
            }
        });
        return this;
    }
    public LuaSequence AppendCallback(object obj, LuaFunction luaFun)
    {
        var evts = TweenEvts.GetEvts(m_sequece);
        if (evts == null)
            return this;
        LuaEventCallback call = MemoryManage.Create<LuaEventCallback>(new LuaEventCallback());
        call.Init(obj, luaFun);

        var evt = MemoryManage.Create<QKEvent>(new QKEvent());
        evt.AddCallback(call);
        evts.AddOtherEvt(evt);
        m_sequece.AppendCallback(() =>
        {
            using (evt)
            {
                evt.Call(null);
            }
        });
        return this;
    }
#endregion
}
