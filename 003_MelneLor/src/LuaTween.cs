/*
 * Static helpers that let Lua kill a plain DOTween Tween and attach Lua kill or completion
 * handlers, in the same way as LuaSequence. Each handler is wrapped in a pooled LuaEventCallback
 * inside a QKEvent and stored on the tween's TweenEvts record. Each helper returns the tween for
 * chaining.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using LuaInterface;

public class LuaTween
{
    public static Tween Kill(Tween self, bool complate = false)
    {
        self.Kill(complate);
        return self;
    }
    public static Tween OnKill(Tween self, object obj, LuaFunction luaFun)
    {
        var evts = TweenEvts.GetEvts(self);
        // With no event record, the handler is not attached and the tween is returned unchanged.
        if(evts == null)
            return self;
        LuaEventCallback onKill = MemoryManage.Create<LuaEventCallback> (new LuaEventCallback());
        onKill.Init(obj, luaFun);

        var evt = MemoryManage.Create<QKEvent>(new QKEvent());
        evt.AddCallback(onKill);
        evts.OnKill = evt;
        return self;
    }
    public static Tween OnComplete(Tween self, object obj, LuaFunction luaFun)
    {
        var evts = TweenEvts.GetEvts(self);
        if (evts == null)
            return self;
        LuaEventCallback onComplate = MemoryManage.Create<LuaEventCallback>(new LuaEventCallback());
        onComplate.Init(obj, luaFun);

        var evt = MemoryManage.Create<QKEvent>(new QKEvent());
        evt.AddCallback(onComplate);
        evts.OnComplete = evt;
        return self;
    }
    private static Tween SetEase(Tween self, int type)
    {
        // The int is cast directly to the Ease enum, so the caller must pass the enum's numeric
        // value.
        var ease = (Ease)type;
        self.SetEase(ease);
        return self;
    }
}
