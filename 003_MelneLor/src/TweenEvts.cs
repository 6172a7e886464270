/*
 * Attaches callback holders to DOTween tweens and caches one per tween in a static dictionary.
 * GetEvts creates a holder the first time an active tween is requested, and the holder registers
 * its own kill and complete handlers on that tween. On completion the holder calls OnComplete. On
 * kill it disposes its complete and extra events, removes itself from the cache, then calls and
 * disposes OnKill.
 */
using System.Collections.Generic;
using DG.Tweening;
internal class TweenEvts
{
    private Tween _owner;
    private QKEvent _OnKill;
    private QKEvent _OnComplete;
    private List<QKEvent> _OtherEvts = MemoryManage.Create<List<QKEvent>>(new List<QKEvent>());

    public TweenEvts(Tween tween)
    {
        _owner = tween;
        _owner.OnKill(OnTweenKill);
        _owner.OnComplete(OnTweenComplete);
    }
    static Dictionary<Tween, TweenEvts> m_TweenEvts = MemoryManage.Create<Dictionary<Tween, TweenEvts>>(new Dictionary<Tween, TweenEvts>());

    public QKEvent OnKill
    {
        get
        {
            return _OnKill;
        }
        set
        {
            // Assigning a new event disposes the old one, so assigning null releases it; assigning
            // the same instance is ignored so it is not disposed.
            if (_OnKill == value) return;
            if (null != _OnKill)
            {
                _OnKill.Dispose();
            }
            _OnKill = value;
        }
    }

    public QKEvent OnComplete
    {
        get
        {
            return _OnComplete;
        }
        set
        {
            if (_OnComplete == value) return;
            if (null != _OnComplete)
            {
                _OnComplete.Dispose();
            }
            _OnComplete = value;
        }
    }

    public void OnTweenComplete()
    {
        if (null != _OnComplete)
        {
            _OnComplete.Call(null);
        }
    }

    public void OnTweenKill()
    {
        OnComplete = null;
        for (int i = 0; i < _OtherEvts.Count; ++i)
        {
            _OtherEvts[i].Dispose();
        }
        _OtherEvts.Clear();
        // This must run before _owner is cleared, since it is the dictionary key.
        m_TweenEvts.Remove(_owner);
        _owner = null;
        if (null != _OnKill)
        {
            _OnKill.Call(null);
            OnKill = null;
        }
    }

    public void AddOtherEvt(QKEvent evt)
    {
        _OtherEvts.Add(evt);
    }

    public static TweenEvts GetEvts(Tween tween)
    {
        // Inactive tweens get null rather than a holder, so callers must check the result.
        if (false == tween.IsActive()) return null;
        if (m_TweenEvts.ContainsKey(tween))
        {
            return m_TweenEvts[tween];
        }
        else
        {
            TweenEvts evts = MemoryManage.Create<TweenEvts>(new TweenEvts(tween));
            m_TweenEvts.Add(tween, evts);
            return evts;
        }
    }
}
