/*
 * Exposes WordConfig's static functions and its two static fields to Lua through ToLua. Register
 * adds each callback under its Lua name; each callback reads its arguments from the Lua stack,
 * calls WordConfig, pushes any result and returns how many values it pushed, while any C#
 * exception is turned into a Lua error by toluaL_exception.
 */
using System;
using UnityEngine;

#region WordConfigWrap
public class WordConfigWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        // BeginClass declares WordConfig as a Lua class with System.Object as its base; every
        // RegFunction and RegVar until EndClass belongs to it.
        L.BeginClass(typeof(WordConfig), typeof(System.Object));
        L.RegFunction("Load", Load);
        L.RegFunction("GetText", GetText);
        L.RegFunction("SetWordInfo", SetWordInfo);
        L.RegFunction("New", _CreateWordConfig);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        // Each field gets a getter and a setter, so Lua can both read and assign LType and
        // PlatformType.
        L.RegVar("LType", get_LType, set_LType);
        L.RegVar("PlatformType", get_PlatformType, set_PlatformType);
        L.EndClass();
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateWordConfig(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // New accepts no arguments; with any, it raises a Lua error instead of constructing.
            if (count == 0)
            {
                WordConfig obj = new WordConfig();
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }

            return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: WordConfig.New");
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Load(System.IntPtr L)
    {
        try
        {
            // Exactly one argument is required, and it must be a TextAsset.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            TextAsset arg0 = (TextAsset)LuaInterface.ToLua.CheckObject<TextAsset>(L, 1);
            WordConfig.Load(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetText(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            // The id is read as a Lua number and cast to int, so 12.7 becomes 12.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            // Every argument after the id, count - 1 of them, is passed on as the format
            // arguments.
            object[] arg1 = LuaInterface.ToLua.ToParamsObject(L, 2, count - 1);
            string o = WordConfig.GetText(arg0, arg1);
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int SetWordInfo(System.IntPtr L)
    {
        try
        {
            // Exactly two arguments are required: a numeric id and a string, stored under the
            // current LType's key.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            string arg1 = LuaInterface.ToLua.CheckString(L, 2);
            WordConfig.SetWordInfo(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_LType(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.Push(L, WordConfig.LType);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PlatformType(System.IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushstring(L, WordConfig.PlatformType);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_LType(System.IntPtr L)
    {
        try
        {
            // The new value is read from stack slot 2, not slot 1, and must convert to
            // LanguageType, otherwise a Lua error is raised.
            LanguageType arg0 = (LanguageType)LuaInterface.ToLua.CheckObject(L, 2, typeof(LanguageType));
            WordConfig.LType = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_PlatformType(System.IntPtr L)
    {
        try
        {
            // Any string is accepted; a later Load overwrites it when the loaded table has a
            // PlatformType key.
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            WordConfig.PlatformType = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
}
#endregion
