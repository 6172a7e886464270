/*
 * Registers AutoDestroy with a tolua LuaState so that Lua scripts can call SetDelTime and
 * DestroySelf, compare instances, and read or write time and isStart. Each static callback reads
 * its arguments from the Lua stack and returns the number of values it pushed. Any exception is
 * handed to toluaL_exception, which reports it as a Lua error.
 */
using System;

public class AutoDestroyWrap
{
    /// <summary>
    /// Every registration must fall between BeginClass and EndClass. Passing MonoBehaviour as the
    /// base type makes the class's inherited members reachable from Lua as well.
    /// </summary>
    public static void Register(LuaInterface.LuaState L)
    {
        L.BeginClass(typeof(AutoDestroy), typeof(UnityEngine.MonoBehaviour));
        L.RegFunction("SetDelTime", SetDelTime);
        L.RegFunction("DestroySelf", DestroySelf);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        L.RegVar("time", get_time, set_time);
        L.RegVar("isStart", get_isStart, set_isStart);
        L.EndClass();
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int SetDelTime(System.IntPtr L)
    {
        try
        {
            // The count includes the object itself at stack slot 1, so a Lua call of the form
            // obj:SetDelTime(2) supplies exactly 2.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            AutoDestroy obj = (AutoDestroy)LuaInterface.ToLua.CheckObject<AutoDestroy>(L, 1);
            float t = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.SetDelTime(t);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int DestroySelf(System.IntPtr L)
    {
        try
        {
            // Only the object itself is expected, at slot 1.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            AutoDestroy obj = (AutoDestroy)LuaInterface.ToLua.CheckObject<AutoDestroy>(L, 1);
            obj.DestroySelf();
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int op_Equality(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            UnityEngine.Object obj1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Object obj2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
            // This is UnityEngine.Object's overloaded ==, which also treats a destroyed object as
            // equal to null.
            bool o = obj1 == obj2;
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_time(System.IntPtr L)
    {
        // o is declared outside the try so the catch can pass it on and the error text can report
        // a nil receiver.
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            // ToObject does no type check, so a wrong or nil receiver fails at this cast or at the
            // member access and lands in the catch.
            AutoDestroy obj = (AutoDestroy)o;
            float ret = obj.time;
            LuaInterface.LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index time on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_isStart(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            AutoDestroy obj = (AutoDestroy)o;
            bool ret = obj.isStart;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index isStart on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_time(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            AutoDestroy obj = (AutoDestroy)o;
            // luaL_checknumber raises a Lua error if slot 2 is not a number, and the result is
            // narrowed to float.
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.time = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index time on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_isStart(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            AutoDestroy obj = (AutoDestroy)o;
            // The value must be a Lua boolean. Setting it to true makes the component start its
            // countdown on its next Update.
            bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            obj.isStart = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index isStart on a nil value");
        }
    }
}
