/*
 * Binds SData_MonsterData to Lua: Register declares the class with its Singleton base and maps Lua
 * names to the static callbacks below. Each callback checks its Lua arguments, calls the C#
 * member, pushes any result and returns how many values it pushed. Exceptions are turned into Lua
 * errors through toluaL_exception instead of escaping into native code.
 */
using System;
using System.Text;
using LuaInterface;

public class SData_MonsterDataWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(SData_MonsterData), typeof(MonoEX.Singleton<SData_MonsterData>), null);
        L.RegFunction("BuildLinks", BuildLinks);
        L.RegFunction("Get", Get);
        L.RegFunction("getMd5Str", getMd5Str);
        L.RegFunction("New", _CreateSData_MonsterData);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateSData_MonsterData(IntPtr L)
    {
        try
        {
            // Only a call with no arguments constructs; any other argument count raises a Lua
            // error.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                SData_MonsterData obj = new SData_MonsterData();
                ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SData_MonsterData.New");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int BuildLinks(IntPtr L)
    {
        try
        {
            // Expects exactly one argument, the instance, which a method call from Lua passes
            // first.
            ToLua.CheckArgsCount(L, 1);
            SData_MonsterData obj = (SData_MonsterData)ToLua.CheckObject<SData_MonsterData>(L, 1);
            obj.BuildLinks();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Get(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            SData_MonsterData obj = (SData_MonsterData)ToLua.CheckObject<SData_MonsterData>(L, 1);
            // The Lua number is truncated to int, so 12.7 looks up id 12; an unknown id pushes the
            // null result.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            MonsterDataInfo o = obj.Get(arg0);
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int getMd5Str(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            SData_MonsterData obj = (SData_MonsterData)ToLua.CheckObject<SData_MonsterData>(L, 1);
            StringBuilder o = obj.getMd5Str();
            // The builder object itself is pushed, not its text.
            ToLua.PushSealed(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
