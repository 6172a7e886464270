/*
 * Exercises the game's Lua bindings on the shared main state that Game.Boot starts: wrapped
 * classes, a singleton reached through a class table, per-instance script classes, GameEvent
 * handlers and CMUIEvent listeners. Each test defines Lua globals with DoString, drives the C#
 * side, then reads results back through DoString or the Lua registry. Tests that change shared
 * state (LuaPath, event registrations, listener components) restore it in finally blocks, because
 * every test in the Engine collection uses the same state.
 */
using System;
using LuaInterface;
using Xunit;

[Collection("Engine")]
public class LuaTests
{
    // The Lua state that Boot starts.
    public LuaTests() { Game.Boot(); }

    LuaState Lua { get { return LuaClient.GetMainState(); } }

    [Fact]
    public void WrappedObjectFieldsEnumsAndArgumentErrors()
    {
        // The script returns nine values in one call, so r[0] to r[8] line up with its return
        // list; the pcall pairs capture a wrong constructor arity and a string assigned to an int
        // field without raising into C#.
        object[] r = Lua.DoString(@"
local h = HeroFightResult.New()
h.HitCount = 7; h.currPower = 1.5; h.ShoudongIsCD = true
assert(h.HitCount == 7 and h.currPower == 1.5 and h.ShoudongIsCD == true)
-- A wrapped call gives back just its own values, so its result can be the last argument of another call.
assert(select('#', HeroFightResult.New()) == 1)
local ok, e = pcall(HeroFightResult.New, 1)
local ok2, e2 = pcall(function() h.HitCount = 'x' end)
return tostring(h.HitCount), SoldierType.Qi == SoldierType.IntToEnum(4), SoldierType.Qi == SoldierType.Dao,
    ok, e, ok2, e2, h,
    QKSDKUtils.QKSDKUser ~= nil and System.Net.Dns ~= nil and MonoEX.Singleton_SData_Id2String ~= nil and QKSDKUser == nil");
        // tostring on the field gives "7" rather than "7.0", so the int field comes back as an
        // integer.
        Assert.Equal("7", r[0]);
        Assert.Equal(true, r[1]);
        // SoldierType.IntToEnum(4) equals Qi, while Qi and Dao compare unequal.
        Assert.Equal(false, r[2]);
        Assert.Equal(false, r[3]);
        Assert.Contains("invalid arguments to ctor method: HeroFightResult.New", (string)r[4]);
        Assert.Equal(false, r[5]);
        Assert.Contains("number expected", (string)r[6]);
        // The wrapped userdata returned to C# is the HeroFightResult the script set, so the
        // earlier assignments are visible here.
        HeroFightResult h = Assert.IsType<HeroFightResult>(r[7]);
        Assert.Equal(7, h.HitCount);
        Assert.Equal(1.5f, h.currPower);
        // LuaBinder puts each wrap under the module of its class's namespace.
        Assert.Equal(true, r[8]);
    }

    [Fact]
    public void UIModelDisplayLuaSingleOnTheClassTableIsTheSharedTable()
    {
        // Read on the class table, then on the instance it gives.
        object[] r = Lua.DoString("return pcall(function() return SData_UIModelDisplay.LuaSingle, SData_UIModelDisplay.LuaSingle.LuaSingle end)");
        // pcall guards the chained read, so a failing lookup shows up as r[0] false instead of an
        // exception.
        Assert.Equal(true, r[0]);
        Assert.Same(MonoEX.Singleton<SData_UIModelDisplay>.Single, r[1]);
        Assert.Same(r[1], r[2]);
    }

    [Fact]
    public void CreateCMFuncsBindsAScriptsMethodsToANewInstance()
    {
        string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lua-cm-" + Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(dir);
        System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "Panel.lua"),
            "local Panel = {}\nfunction Panel:Update(n) self.count = (self.count or 0) + n end\nreturn Panel\n");
        string scripts = Lua.LuaPath;
        Lua.LuaPath = dir;
        try
        {
            CMLuaFuns a = LuaRoot.CreateCMFuncs(Lua, "Panel.lua");
            CMLuaFuns b = LuaRoot.CreateCMFuncs(Lua, "Panel.lua");
            // Two calls give two different class refs, so each call makes a separate script
            // instance rather than sharing one table.
            Assert.True(a.UpdateRef > 0 && a.ClassRef > 0 && a.ClassRef != b.ClassRef);
            LuaRoot.CallMember(a.UpdateRef, a.ClassRef, 5);
            LuaRoot.CallMember(a.UpdateRef, a.ClassRef, 2);
            LuaRoot.CallMember(b.UpdateRef, b.ClassRef, 1);
            // a got 5 + 2 = 7 and b got 1, which shows each instance keeps its own count field.
            Assert.Equal(7.0, Count(a));
            Assert.Equal(1.0, Count(b));
            // A balanced Lua stack after the calls shows CallMember pops everything it pushed.
            Assert.Equal(0, Lua.LuaGetTop());
            a.Destroy(Lua);
            b.Destroy(Lua);
        }
        finally
        {
            // Called while LuaPath still points at the temporary folder, before the path is
            // restored and the folder deleted.
            LuaRoot.UpdateCMFactory(Lua, "Panel.lua");
            Lua.LuaPath = scripts;
            System.IO.Directory.Delete(dir, true);
        }
    }

    /// <summary>
    /// Pushes the instance from the registry, then its count field, converts it, and pops both
    /// values; Lua numbers arrive as double.
    /// </summary>
    double Count(CMLuaFuns cm)
    {
        Lua.LuaRawGetI(LuaIndexes.LUA_REGISTRYINDEX, cm.ClassRef);
        Lua.LuaGetField(-1, "count");
        object n = ToLua.ToVarObject(Lua.L, -1);
        Lua.LuaPop(2);
        return (double)n;
    }

    [Fact]
    public void GameEventCallsTheLuaHandlerWithItsObjectAndValues()
    {
        Lua.DoString("seen = {} panel = { name = 'panel' } function onEvt(self, a, b) seen[#seen + 1] = self.name .. ':' .. tostring(a) .. ':' .. tostring(b) end");
        LuaEventCallback cb = GameEvent.RegGameEvent(GameEventType.GET_Other, Lua.GetTable("panel"), Lua.GetFunction("onEvt"));
        try
        {
            GameEvent.TriggerEvent(GameEventType.GET_Other, 7, "x");
        }
        finally
        {
            GameEvent.UnRegGameEvent(GameEventType.GET_Other, cb);
        }
        // This trigger comes after unregistering, so it must add nothing; seen holds only the
        // "panel:7:x" entry.
        GameEvent.TriggerEvent(GameEventType.GET_Other, 8, "y");
        Assert.Equal(new object[] { 1.0, "panel:7:x" }, Lua.DoString("return #seen, seen[1]"));
    }

    [Fact]
    public void UIEventListenerBindsTheFunctionItIsGiven()
    {
        // The pop-tip window's game object is used as the click target, so the test waits until
        // its instance exists and is visible.
        wnd_poptip tip = wnd_poptip.Single;
        Wait.Until(() => tip.Instance != null && tip.Instance.IsVisible, "the pop-tip window");
        UnityEngine.GameObject go = tip.Instance.GetGameObject();
        Lua.DoString("clicked = nil function listen(go) CMUIEvent.Go(go, UIEventType.Click):Listener(go, UIEventType.Click, { name = 'tip' }, function(self, g) clicked = { self.name, g } end) end");
        LuaFunction listen = Lua.GetFunction("listen");
        try
        {
            listen.Invoke(go);
            // Sends OnClick to the object as the UI camera would, which should reach the listener
            // bound by the script.
            UICamera.Notify(go, "OnClick", null);
        }
        finally
        {
            listen.Dispose();
            // The listener component is removed so that later tests on the same window start
            // without it.
            UnityEngine.Object.Destroy(go.GetComponent<CMUIEvent>());
        }
        Assert.Equal(new object[] { "tip", go }, Lua.DoString("return clicked[1], clicked[2]"));
    }

    [Fact]
    public void UIEventRebindToANonFunctionThrowsAndLeavesTheStackAsItWas()
    {
        wnd_poptip tip = wnd_poptip.Single;
        Wait.Until(() => tip.Instance != null && tip.Instance.IsVisible, "the pop-tip window");
        UnityEngine.GameObject go = tip.Instance.GetGameObject();
        Lua.DoString("tipPanel = { onClick = function(self, g) end } function listenByName(go) CMUIEvent.Go(go, UIEventType.Click):Listener(go, UIEventType.Click, tipPanel, 'onClick') end");
        LuaFunction listen = Lua.GetFunction("listenByName");
        // The stack height is taken before binding, so the check after the failing rebind compares
        // against it.
        int top = Lua.LuaGetTop();
        try
        {
            listen.Invoke(go);
            // The script reloads with the handler's name no longer a function.
            Lua.DoString("tipPanel.onClick = 1");
            Assert.Throws<Exception>(() => CMUIEvent.ReBindAll(go));
            Assert.Equal(top, Lua.LuaGetTop());
        }
        finally
        {
            listen.Dispose();
            UnityEngine.Object.Destroy(go.GetComponent<CMUIEvent>());
        }
    }
}
