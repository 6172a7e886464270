/*
 * Exposes CMUIEvent to Lua through the ToLua registration API. Register declares the class with
 * MonoBehaviour as its base and maps Lua names to static stubs. Each stub reads its arguments from
 * the Lua stack, picks an overload by argument count and type, calls the component, pushes any
 * result and returns how many values it pushed. A C# exception inside a stub is turned into a Lua
 * error by toluaL_exception.
 */
using System;
using LuaInterface;
using UnityEngine;

public class CMUIEventWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(CMUIEvent), typeof(MonoBehaviour), null);
        L.RegFunction("ReBindFunc", (LuaCSFunction)ReBindFunc);
        L.RegFunction("ReBindAll", (LuaCSFunction)ReBindAll);
        L.RegFunction("Listener", (LuaCSFunction)Listener);
        L.RegFunction("Go", (LuaCSFunction)Go);
        L.RegFunction("__eq", (LuaCSFunction)op_Equality);
        L.RegFunction("__tostring", (LuaCSFunction)ToLua.op_ToString);
        // The null setter makes CurrEventType read-only from Lua.
        L.RegVar("CurrEventType", (LuaCSFunction)get_CurrEventType, null);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReBindFunc(IntPtr L)
    {
        try
        {
            // Stack index 1 holds the component used as the method-call receiver, so the count
            // includes it: 1 means no arguments and 2 means one.
            int count = LuaDLL.lua_gettop(L);

            // One value rebinds by the stored name, a string second argument rebinds by that name,
            // and a function second argument stores that handle directly.
            if (count == 1)
            {
                CMUIEvent obj = (CMUIEvent)ToLua.CheckObject<CMUIEvent>(L, 1);
                obj.ReBindFunc();
                return 0;
            }
            else if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
            {
                CMUIEvent obj = (CMUIEvent)ToLua.CheckObject<CMUIEvent>(L, 1);
                string arg0 = ToLua.ToString(L, 2);
                obj.ReBindFunc(arg0);
                return 0;
            }
            else if (count == 2 && TypeChecker.CheckTypes<LuaFunction>(L, 2))
            {
                CMUIEvent obj = (CMUIEvent)ToLua.CheckObject<CMUIEvent>(L, 1);
                LuaFunction arg0 = ToLua.ToLuaFunction(L, 2);
                obj.ReBindFunc(arg0);
                return 0;
            }

            // Reached when no branch matched, for example two values where the second is neither a
            // string nor a function.
            return LuaDLL.luaL_throw(L, "invalid arguments to method: CMUIEvent.ReBindFunc");
        }
        catch (Exception e)
        {
            // Every stub converts a thrown C# exception into a Lua error rather than letting it
            // cross the native call boundary.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReBindAll(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            GameObject arg0 = (GameObject)ToLua.CheckObject(L, 1, typeof(GameObject));
            CMUIEvent.ReBindAll(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Listener(IntPtr L)
    {
        try
        {
            // Expected stack: component, GameObject, event type, Lua self (any value), function or
            // function name, and an optional sixth parameter.
            int count = LuaDLL.lua_gettop(L);

            // With five values the function form is tested before the string form, and each form
            // calls the matching CMUIEvent.Listener overload.
            if (count == 5 && TypeChecker.CheckTypes<LuaFunction>(L, 5))
            {
                CMUIEvent obj = (CMUIEvent)ToLua.CheckObject<CMUIEvent>(L, 1);
                GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
                UIEventType arg1 = (UIEventType)ToLua.CheckObject(L, 3, typeof(UIEventType));
                object arg2 = ToLua.ToVarObject(L, 4);
                LuaFunction arg3 = ToLua.ToLuaFunction(L, 5);
                obj.Listener(arg0, arg1, arg2, arg3);
                return 0;
            }
            else if (count == 5 && TypeChecker.CheckTypes<string>(L, 5))
            {
                CMUIEvent obj = (CMUIEvent)ToLua.CheckObject<CMUIEvent>(L, 1);
                GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
                UIEventType arg1 = (UIEventType)ToLua.CheckObject(L, 3, typeof(UIEventType));
                object arg2 = ToLua.ToVarObject(L, 4);
                string arg3 = ToLua.ToString(L, 5);
                obj.Listener(arg0, arg1, arg2, arg3);
                return 0;
            }
            else if (count == 6 && TypeChecker.CheckTypes<string, object>(L, 5))
            {
                CMUIEvent obj = (CMUIEvent)ToLua.CheckObject<CMUIEvent>(L, 1);
                GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
                UIEventType arg1 = (UIEventType)ToLua.CheckObject(L, 3, typeof(UIEventType));
                object arg2 = ToLua.ToVarObject(L, 4);
                string arg3 = ToLua.ToString(L, 5);
                object arg4 = ToLua.ToVarObject(L, 6);
                obj.Listener(arg0, arg1, arg2, arg3, arg4);
                return 0;
            }
            else if (count == 6 && TypeChecker.CheckTypes<LuaFunction, object>(L, 5))
            {
                CMUIEvent obj = (CMUIEvent)ToLua.CheckObject<CMUIEvent>(L, 1);
                GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
                UIEventType arg1 = (UIEventType)ToLua.CheckObject(L, 3, typeof(UIEventType));
                object arg2 = ToLua.ToVarObject(L, 4);
                LuaFunction arg3 = ToLua.ToLuaFunction(L, 5);
                object arg4 = ToLua.ToVarObject(L, 6);
                obj.Listener(arg0, arg1, arg2, arg3, arg4);
                return 0;
            }

            // Reached for any count other than 5 or 6, or when position 5 is neither a string nor
            // a function.
            return LuaDLL.luaL_throw(L, "invalid arguments to method: CMUIEvent.Listener");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Go(IntPtr L)
    {
        try
        {
            // A static call, so no component is on the stack: exactly the GameObject and the event
            // type.
            ToLua.CheckArgsCount(L, 2);
            GameObject arg0 = (GameObject)ToLua.CheckObject(L, 1, typeof(GameObject));
            UIEventType arg1 = (UIEventType)ToLua.CheckObject(L, 2, typeof(UIEventType));
            CMUIEvent obj = CMUIEvent.Go(arg0, arg1);
            ToLua.Push(L, obj);
            // One return value, the found or newly added component.
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int op_Equality(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
            // Uses UnityEngine.Object's overloaded ==, under which a destroyed object compares
            // equal to a null reference.
            bool o = arg0 == arg1;
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CurrEventType(IntPtr L)
    {
        // Declared outside the try block so the catch can pass it to toluaL_exception along with
        // the nil-index message.
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            CMUIEvent obj = (CMUIEvent)o;
            UIEventType ret = obj.CurrEventType;
            ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index CurrEventType on a nil value");
        }
    }
}
