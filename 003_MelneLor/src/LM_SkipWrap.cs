/*
 * Exposes LM_Skip to Lua through ToLua. Register declares the class, a New constructor, tostring,
 * and one getter/setter pair per field. Each callback reads its arguments from the Lua stack and
 * returns how many values it pushed; field accessors find the LM_Skip instance at index 1. Any C#
 * exception is caught and passed to toluaL_exception, so it reaches Lua as a Lua error.
 */
using System;
using UnityEngine;
using LuaInterface;

public class LM_SkipWrap
{
    public static void Register(LuaState L)
    {
        // Every registration call between BeginClass and EndClass attaches to LM_Skip's Lua class,
        // so these calls must stay inside this pair.
        L.BeginClass(typeof(LM_Skip), typeof(System.Object));
        L.RegFunction("New", _CreateLM_Skip);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // Each RegVar pairs a field name with its getter and setter, so a Lua read or an
        // assignment such as s.skipID = "x" goes through them.
        L.RegVar("skipType", get_skipType, set_skipType);
        L.RegVar("skipDesc", get_skipDesc, set_skipDesc);
        L.RegVar("skipID", get_skipID, set_skipID);
        L.EndClass();
    }

    /// <summary>
    /// The attribute lets this static method be handed to native Lua code as a callback.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateLM_Skip(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Only the three-argument form is accepted, in constructor order: skip type,
            // description, id. Any other count raises a Lua error.
            if (count == 3)
            {
                var enumArg1 = (ELMSkip_Type)ToLua.CheckObject(L, 1, typeof(ELMSkip_Type));
                string arg0 = ToLua.CheckString(L, 2);
                string arg1 = ToLua.CheckString(L, 3);
                LM_Skip obj = new LM_Skip(enumArg1, arg0, arg1);
                // Returning 1 tells Lua that one value, the new object, is on the stack.
                ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LM_Skip.New");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_skipType(IntPtr L)
    {
        object o = null;

        try
        {
            // A nil first argument leaves obj null, so the field read throws; a non-LM_Skip object
            // fails the cast. Both cases land in the catch with the nil-value message.
            o = ToLua.ToObject(L, 1);
            LM_Skip obj = (LM_Skip)o;
            ELMSkip_Type ret = obj.skipType;
            ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index skipType on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_skipDesc(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            LM_Skip obj = (LM_Skip)o;
            string ret = obj.skipDesc;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index skipDesc on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_skipID(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            LM_Skip obj = (LM_Skip)o;
            string ret = obj.skipID;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index skipID on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_skipType(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            LM_Skip obj = (LM_Skip)o;
            // CheckObject raises an error unless argument 2 is an ELMSkip_Type.
            ELMSkip_Type arg0 = (ELMSkip_Type)ToLua.CheckObject(L, 2, typeof(ELMSkip_Type));
            obj.skipType = arg0;
            // Setters push nothing, so they return 0.
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index skipType on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_skipDesc(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            LM_Skip obj = (LM_Skip)o;
            string arg0 = ToLua.CheckString(L, 2);
            obj.skipDesc = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index skipDesc on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_skipID(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            LM_Skip obj = (LM_Skip)o;
            string arg0 = ToLua.CheckString(L, 2);
            obj.skipID = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index skipID on a nil value");
        }
    }
}
