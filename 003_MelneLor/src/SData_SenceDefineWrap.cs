/*
 * Exposes SData_SenceDefine to Lua: Register declares the class with its Singleton base and maps
 * Lua names to the static callbacks below. Each callback validates its Lua arguments, calls the C#
 * member, pushes any result and returns the number of values pushed. It turns exceptions into Lua
 * errors through toluaL_exception.
 */
using System;
using System.Text;
using LuaInterface;

public class SData_SenceDefineWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(SData_SenceDefine), typeof(MonoEX.Singleton<SData_SenceDefine>), null);
        L.RegFunction("Get", Get);
        L.RegFunction("BuildLinks", BuildLinks);
        L.RegFunction("getMd5Str", getMd5Str);
        L.RegFunction("SceneID2LevelName", SceneID2LevelName);
        L.RegFunction("New", _CreateSData_SenceDefine);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateSData_SenceDefine(IntPtr L)
    {
        try
        {
            // Construction accepts only zero arguments; any other count raises a Lua error naming
            // SData_SenceDefine.New.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                SData_SenceDefine obj = new SData_SenceDefine();
                ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SData_SenceDefine.New");
            }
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
            // Argument 1 is the instance and argument 2 the id, truncated to int, so 3.9 looks up
            // 3; an unknown id pushes a null result.
            ToLua.CheckArgsCount(L, 2);
            SData_SenceDefine obj = (SData_SenceDefine)ToLua.CheckObject<SData_SenceDefine>(L, 1);
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            SenceDefineInfo o = obj.Get(arg0);
            ToLua.PushObject(L, o);
            return 1;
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
            // Only the instance is expected, and since BuildLinks returns nothing, zero values are
            // pushed.
            ToLua.CheckArgsCount(L, 1);
            SData_SenceDefine obj = (SData_SenceDefine)ToLua.CheckObject<SData_SenceDefine>(L, 1);
            obj.BuildLinks();
            return 0;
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
            SData_SenceDefine obj = (SData_SenceDefine)ToLua.CheckObject<SData_SenceDefine>(L, 1);
            StringBuilder o = obj.getMd5Str();
            // The StringBuilder object is pushed rather than its text.
            ToLua.PushSealed(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SceneID2LevelName(IntPtr L)
    {
        try
        {
            // Unlike the other callbacks, this one wraps a static method, so argument 1 is the id
            // itself with no instance; an unknown id pushes an empty string.
            ToLua.CheckArgsCount(L, 1);
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
            string o = SData_SenceDefine.SceneID2LevelName(arg0);
            LuaDLL.lua_pushstring(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
