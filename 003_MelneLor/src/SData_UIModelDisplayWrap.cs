/*
 * Exposes SData_UIModelDisplay to Lua through ToLua. Register opens a class entry whose base is
 * the generic singleton, binds each Lua-visible name to one of the static callbacks below, and
 * then closes the entry. Every callback takes the raw Lua state and reads its arguments from stack
 * slots. It then calls the managed object, pushes at most one value and returns how many values it
 * pushed. Each callback catches its exceptions and hands them to toluaL_exception, so they surface
 * as Lua errors instead of unwinding into native code.
 */
using System;

public class SData_UIModelDisplayWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        L.BeginClass(typeof(SData_UIModelDisplay), typeof(MonoEX.Singleton<SData_UIModelDisplay>));
        L.RegFunction("Get", Get);
        L.RegFunction("getMd5Str", getMd5Str);
        L.RegFunction("New", _CreateSData_UIModelDisplay);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        L.RegVar("Data", get_Data, set_Data);
        // Passing null as the setter makes LuaSingle read-only from Lua, while Data gets both a
        // getter and a setter.
        L.RegVar("LuaSingle", get_LuaSingle, null);
        L.EndClass();
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateSData_UIModelDisplay(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // Only a call with no arguments constructs an object; New called with one or more
            // arguments reaches luaL_throw and raises a Lua error.
            if (count == 0)
            {
                SData_UIModelDisplay obj = new SData_UIModelDisplay();
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SData_UIModelDisplay.New");
            }
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Get(System.IntPtr L)
    {
        try
        {
            // Expects exactly two stack values: the instance in slot 1, as a colon call supplies
            // it, and the id in slot 2.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            SData_UIModelDisplay obj = (SData_UIModelDisplay)LuaInterface.ToLua.CheckObject<SData_UIModelDisplay>(L, 1);
            // Lua numbers arrive as doubles and the cast truncates toward zero, so an id of 3.9
            // looks up key 3.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            UIModelInfo o = obj.Get(arg0);
            LuaInterface.ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int getMd5Str(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            SData_UIModelDisplay obj = (SData_UIModelDisplay)LuaInterface.ToLua.CheckObject<SData_UIModelDisplay>(L, 1);
            System.Text.StringBuilder o = obj.getMd5Str();
            LuaInterface.ToLua.PushSealed(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_Data(System.IntPtr L)
    {
        object o = null;

        try
        {
            // ToObject does no type check. o is kept outside the try so the handler can report the
            // nil-receiver message when slot 1 held nothing.
            o = LuaInterface.ToLua.ToObject(L, 1);
            SData_UIModelDisplay obj = (SData_UIModelDisplay)o;
            System.Collections.Generic.Dictionary<int,UIModelInfo> ret = obj.Data;
            LuaInterface.ToLua.PushSealed(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Data on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_LuaSingle(System.IntPtr L)
    {
        try
        {
            // LuaSingle is static, as in the horse table's binding, so no receiver is read from slot 1.
            SData_UIModelDisplay ret = SData_UIModelDisplay.LuaSingle;
            LuaInterface.ToLua.PushObject(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_Data(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            SData_UIModelDisplay obj = (SData_UIModelDisplay)o;
            System.Collections.Generic.Dictionary<int,UIModelInfo> arg0 = (System.Collections.Generic.Dictionary<int,UIModelInfo>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int,UIModelInfo>));
            // Replaces the whole dictionary reference rather than merging entries; the setter
            // pushes nothing and so returns 0.
            obj.Data = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Data on a nil value");
        }
    }
}
