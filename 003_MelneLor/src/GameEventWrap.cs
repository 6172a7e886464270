/*
 * Exposes GameEventType and the static GameEvent API to Lua through tolua bindings.
 * GameEventTypeWrap.Register publishes each enum member as a Lua field with only a getter, plus an
 * IntToEnum converter, and installs the check and push hooks tolua uses to marshal the enum.
 * GameEventWrap.Register publishes RegGameEvent, UnRegGameEvent, TriggerEvent and a constructor.
 * Each bound function reads its arguments from the Lua stack, picks the C# overload by argument
 * count or argument type, and returns how many values it pushed. Both Register methods must run on
 * a LuaState before Lua code uses GameEvent or GameEventType.
 */
using System;
using LuaInterface;

public class GameEventTypeWrap
{
    public static void Register(LuaState L)
    {
        // Members registered between BeginEnum and EndEnum land in the GameEventType table; each
        // RegVar passes a getter and a null setter, so Lua can read the field but is given no
        // setter for it.
        L.BeginEnum(typeof(GameEventType));
        L.RegVar("GET_None", new LuaCSFunction(GameEventTypeWrap.get_GET_None), null);
        L.RegVar("GET_CreatePlayer", new LuaCSFunction(GameEventTypeWrap.get_GET_CreatePlayer), null);
        L.RegVar("GET_DestroyPlayer", new LuaCSFunction(GameEventTypeWrap.get_GET_DestroyPlayer), null);
        L.RegVar("GET_StateUpdate", new LuaCSFunction(GameEventTypeWrap.get_GET_StateUpdate), null);
        L.RegVar("GET_EnterGuildFort", new LuaCSFunction(GameEventTypeWrap.get_GET_EnterGuildFort), null);
        L.RegVar("GET_StayGuildFort", new LuaCSFunction(GameEventTypeWrap.get_GET_StayGuildFort), null);
        L.RegVar("GET_ExitGuildFort", new LuaCSFunction(GameEventTypeWrap.get_GET_ExitGuildFort), null);
        L.RegVar("GET_EnterGuildLair", new LuaCSFunction(GameEventTypeWrap.get_GET_EnterGuildLair), null);
        L.RegVar("GET_StayGuildLair", new LuaCSFunction(GameEventTypeWrap.get_GET_StayGuildLair), null);
        L.RegVar("GET_ExitGuildLair", new LuaCSFunction(GameEventTypeWrap.get_GET_ExitGuildLair), null);
        L.RegVar("GET_EnterCollGFort", new LuaCSFunction(GameEventTypeWrap.get_GET_EnterCollGFort), null);
        L.RegVar("GET_StayCollGFort", new LuaCSFunction(GameEventTypeWrap.get_GET_StayCollGFort), null);
        L.RegVar("GET_ExitCollGFort", new LuaCSFunction(GameEventTypeWrap.get_GET_ExitCollGFort), null);
        L.RegVar("GET_JoinGuildWar", new LuaCSFunction(GameEventTypeWrap.get_GET_JoinGuildWar), null);
        L.RegVar("GET_ExitGuildWar", new LuaCSFunction(GameEventTypeWrap.get_GET_ExitGuildWar), null);
        L.RegVar("GET_ChangeTarget", new LuaCSFunction(GameEventTypeWrap.get_GET_ChangeTarget), null);
        L.RegVar("GET_SelectGWItem", new LuaCSFunction(GameEventTypeWrap.get_GET_SelectGWItem), null);
        L.RegVar("GET_SelectTargetStopMove", new LuaCSFunction(GameEventTypeWrap.get_GET_SelectTargetStopMove), null);
        L.RegVar("GET_MoveState", new LuaCSFunction(GameEventTypeWrap.get_GET_MoveState), null);
        L.RegVar("GET_Other", new LuaCSFunction(GameEventTypeWrap.get_GET_Other), null);
        L.RegVar("GET_Max", new LuaCSFunction(GameEventTypeWrap.get_GET_Max), null);
        L.RegVar("GET_UdpToWorkState", new LuaCSFunction(GameEventTypeWrap.get_GET_UdpToWorkState), null);
        L.RegVar("GET_UdpLinkFailed", new LuaCSFunction(GameEventTypeWrap.get_GET_UdpLinkFailed), null);
        L.RegVar("GET_UdpLinkBroken", new LuaCSFunction(GameEventTypeWrap.get_GET_UdpLinkBroken), null);
        L.RegVar("GET_ReBuildUdpLink", new LuaCSFunction(GameEventTypeWrap.get_GET_ReBuildUdpLink), null);
        L.RegVar("GET_UdpLinkSuccess", new LuaCSFunction(GameEventTypeWrap.get_GET_UdpLinkSuccess), null);
        // IntToEnum lets Lua turn a plain number back into a GameEventType value.
        L.RegFunction("IntToEnum", new LuaCSFunction(GameEventTypeWrap.IntToEnum));
        L.EndEnum();
        // These hooks let generic tolua code check and push GameEventType values, for example when
        // a bound method takes or returns the enum.
        TypeTraits<GameEventType>.Check = new Func<IntPtr, int, bool>(GameEventTypeWrap.CheckType);
        StackTraits<GameEventType>.Push = new Action<IntPtr, GameEventType>(GameEventTypeWrap.Push);
    }

    private static void Push(IntPtr L, GameEventType arg)
    {
        ToLua.Push(L, arg);
    }

    private static bool CheckType(IntPtr L, int pos)
    {
        // True only when the Lua value at pos can be read as a GameEventType.
        return TypeChecker.CheckEnumType(typeof(GameEventType), L, pos);
    }

    /// <summary>
    /// The attribute marks the getter as callable from native Lua code, which ahead-of-time
    /// compiled platforms require; returning 1 tells Lua one result, the enum member, was pushed.
    /// Every getter below follows this pattern.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_None(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_None);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_CreatePlayer(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_CreatePlayer);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_DestroyPlayer(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_DestroyPlayer);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_StateUpdate(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_StateUpdate);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_EnterGuildFort(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_EnterGuildFort);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_StayGuildFort(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_StayGuildFort);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_ExitGuildFort(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_ExitGuildFort);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_EnterGuildLair(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_EnterGuildLair);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_StayGuildLair(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_StayGuildLair);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_ExitGuildLair(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_ExitGuildLair);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_EnterCollGFort(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_EnterCollGFort);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_StayCollGFort(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_StayCollGFort);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_ExitCollGFort(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_ExitCollGFort);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_JoinGuildWar(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_JoinGuildWar);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_ExitGuildWar(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_ExitGuildWar);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_ChangeTarget(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_ChangeTarget);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_SelectGWItem(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_SelectGWItem);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_SelectTargetStopMove(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_SelectTargetStopMove);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_MoveState(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_MoveState);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_Other(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_Other);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_Max(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_Max);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_UdpToWorkState(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_UdpToWorkState);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_UdpLinkFailed(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_UdpLinkFailed);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_UdpLinkBroken(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_UdpLinkBroken);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_ReBuildUdpLink(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_ReBuildUdpLink);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_GET_UdpLinkSuccess(IntPtr L)
    {
        ToLua.Push(L, GameEventType.GET_UdpLinkSuccess);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IntToEnum(IntPtr L)
    {
        // lua_tonumber reads argument 1 as a double, giving 0 when it is not numeric, and the int
        // cast truncates toward zero, so 2 and 2.7 both yield GET_DestroyPlayer and a string
        // yields GET_None. The enum cast below does not compare the number with the declared
        // members.
        int iPos = (int) LuaDLL.lua_tonumber(L, 1);
        GameEventType type = (GameEventType) iPos;
        ToLua.Push(L, type);
        return 1;
    }
}

public class GameEventWrap
{
    public static void Register(LuaState L)
    {
        // GameEvent is registered as a class deriving from object; its functions are static, so
        // Lua calls them on the class table, and New only builds an instance taking no arguments.
        L.BeginClass(typeof(GameEvent), typeof(object), null);
        L.RegFunction("RegGameEvent", new LuaCSFunction(GameEventWrap.RegGameEvent));
        L.RegFunction("UnRegGameEvent", new LuaCSFunction(GameEventWrap.UnRegGameEvent));
        L.RegFunction("TriggerEvent", new LuaCSFunction(GameEventWrap.TriggerEvent));
        L.RegFunction("New", new LuaCSFunction(GameEventWrap._CreateGameEvent));
        // Lets Lua's tostring print a GameEvent instance through ToLua's generic string
        // conversion.
        L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateGameEvent(IntPtr L)
    {
        try
        {
            // lua_gettop gives the number of arguments on the stack; only a call with none is
            // accepted, anything else raises a Lua error through luaL_throw.
            int count = LuaDLL.lua_gettop(L);
            if (count == 0)
            {
                GameEvent o = new GameEvent();
                ToLua.PushObject(L, o);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameEvent.New");
        }
        catch (Exception exception)
        {
            // A C# exception is turned into a Lua error here rather than unwinding through native
            // Lua code.
            return LuaDLL.toluaL_exception(L, exception);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int RegGameEvent(IntPtr L)
    {
        try
        {
            // The overload is chosen by argument count: two arguments mean a C#
            // SharpEventMutiCallback, three mean a Lua owner value and a Lua function.
            int count = LuaDLL.lua_gettop(L);
            if (count == 2)
            {
                // Argument 1 must be a GameEventType and argument 2 a SharpEventMutiCallback
                // object already pushed to Lua.
                GameEventType type = (GameEventType) ToLua.CheckObject(L, 1, typeof(GameEventType));
                SharpEventMutiCallback cbk = (SharpEventMutiCallback) ToLua.CheckObject<SharpEventMutiCallback>(L, 2);
                SharpEventMutiCallback callback2 = GameEvent.RegGameEvent(type, cbk);
                // The callback is pushed back so Lua can keep it and later pass it to
                // UnRegGameEvent.
                ToLua.PushObject(L, callback2);
                return 1;
            }
            if (count == 3)
            {
                GameEventType type2 = (GameEventType) ToLua.CheckObject(L, 1, typeof(GameEventType));
                // Argument 2 is read as any Lua value, for example self, without a type check and
                // is stored with the function in the new LuaEventCallback; argument 3 must be a
                // Lua function.
                object luaObj = ToLua.ToVarObject(L, 2);
                LuaFunction fun = ToLua.CheckLuaFunction(L, 3);
                LuaEventCallback callback4 = GameEvent.RegGameEvent(type2, luaObj, fun);
                // For example GameEvent.RegGameEvent(GameEventType.GET_ChangeTarget, self,
                // self.OnChange) takes this branch and returns a new handle on every call, so each
                // returned handle has to be unregistered separately.
                ToLua.PushObject(L, callback4);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to method: GameEvent.RegGameEvent");
        }
        catch (Exception exception)
        {
            return LuaDLL.toluaL_exception(L, exception);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int TriggerEvent(IntPtr L)
    {
        try
        {
            // Exactly two arguments are required: the event type and a value that CheckObjectArray
            // can convert to object[].
            ToLua.CheckArgsCount(L, 2);
            GameEventType type = (GameEventType) ToLua.CheckObject(L, 1, typeof(GameEventType));
            object[] args = ToLua.CheckObjectArray(L, 2);
            // The whole array reaches each callback of that type as one object[]; for example a
            // two-value array {unit, true} is delivered as is. Zero is returned because nothing is
            // pushed back to Lua.
            GameEvent.TriggerEvent(type, args);
            return 0;
        }
        catch (Exception exception)
        {
            return LuaDLL.toluaL_exception(L, exception);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int UnRegGameEvent(IntPtr L)
    {
        try
        {
            // Both branches take two arguments and differ only in the type of argument 2, tested
            // as a C# callback first and as a Lua callback handle second; a value of neither type,
            // such as the raw Lua function rather than the handle returned by RegGameEvent, raises
            // a Lua error.
            int count = LuaDLL.lua_gettop(L);
            if ((count == 2) && TypeChecker.CheckTypes<SharpEventMutiCallback>(L, 2))
            {
                GameEventType type = (GameEventType) ToLua.CheckObject(L, 1, typeof(GameEventType));
                // ToObject suffices here because the type of argument 2 was already checked in the
                // condition.
                SharpEventMutiCallback cbk = (SharpEventMutiCallback) ToLua.ToObject(L, 2);
                GameEvent.UnRegGameEvent(type, cbk);
                return 0;
            }
            if ((count == 2) && TypeChecker.CheckTypes<LuaEventCallback>(L, 2))
            {
                GameEventType type2 = (GameEventType) ToLua.CheckObject(L, 1, typeof(GameEventType));
                LuaEventCallback cbk2 = (LuaEventCallback) ToLua.ToObject(L, 2);
                GameEvent.UnRegGameEvent(type2, cbk2);
                return 0;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to method: GameEvent.UnRegGameEvent");
        }
        catch (Exception exception)
        {
            return LuaDLL.toluaL_exception(L, exception);
        }
    }
}
