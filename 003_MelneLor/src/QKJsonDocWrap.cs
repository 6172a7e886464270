/*
 * Registers the JSON helper's static functions with Lua, checking argument counts and types before
 * calling into C# and turning any exception into a Lua error.
 */
using System;
using LuaInterface;

public class QKJsonDocWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(QKJsonDoc), typeof(System.Object), null);
        // Foreach and AsJsonValueStr are static, so Lua calls them on the class table without an
        // instance.
        L.RegFunction("Foreach", Foreach);
        L.RegFunction("AsJsonValueStr", AsJsonValueStr);
        L.RegFunction("New", _CreateQKJsonDoc);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateQKJsonDoc(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // New accepts no arguments, and any other count raises a Lua error instead of building
            // an object.
            if (count == 0)
            {
                QKJsonDoc obj = new QKJsonDoc();
                ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: QKJsonDoc.New");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Foreach(IntPtr L)
    {
        try
        {
            // Exactly two arguments are required, the multi-valued node and the callback function,
            // and extra or missing ones fail before iterating.
            ToLua.CheckArgsCount(L, 2);
            QK_JsonMultipleValue arg0 = (QK_JsonMultipleValue)ToLua.CheckObject<QK_JsonMultipleValue>(L, 1);
            LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
            QKJsonDoc.Foreach(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }


    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int AsJsonValueStr(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            QK_JsonValue arg0 = (QK_JsonValue)ToLua.CheckObject<QK_JsonValue>(L, 1);
            string ret = QKJsonDoc.AsJsonValueStr(arg0);
            // Exactly one argument is taken, which must be a JSON value, and its text is pushed
            // back as the single result.
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

}
