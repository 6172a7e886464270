/*
 * Exposes the SynPacketType enum to Lua through LuaInterface. Register opens an enum table, adds
 * one getter per member that pushes that constant, and adds IntToEnum. It then installs CheckType
 * and Push as the generic check and push handlers for the type. Each getter returns 1, the count
 * of values it leaves on the Lua stack.
 */
using System;

using LuaInterface;

public class SynPacketTypeWrap
{
    public static void Register(LuaState L)
    {
        L.BeginEnum(typeof(SynPacketType));
        L.RegVar("SPT_None", get_SPT_None, null);
        L.RegVar("C_Move", get_C_Move, null);
        L.RegVar("S_Move", get_S_Move, null);
        L.RegVar("SPT_MAX", get_SPT_MAX, null);
        L.RegFunction("IntToEnum", IntToEnum);
        L.EndEnum();
        TypeTraits<SynPacketType>.Check = CheckType;
        StackTraits<SynPacketType>.Push = Push;
    }

    static void Push(IntPtr L, SynPacketType arg)
    {
        ToLua.Push(L, arg);
    }

    static bool CheckType(IntPtr L, int pos)
    {
        return TypeChecker.CheckEnumType(typeof(SynPacketType), L, pos);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SPT_None(IntPtr L)
    {
        ToLua.Push(L, SynPacketType.SPT_None);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_C_Move(IntPtr L)
    {
        ToLua.Push(L, SynPacketType.C_Move);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_S_Move(IntPtr L)
    {
        ToLua.Push(L, SynPacketType.S_Move);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SPT_MAX(IntPtr L)
    {
        ToLua.Push(L, SynPacketType.SPT_MAX);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // Argument 1 is read as a number and cut to int; the cast yields an enum value even
        // outside the named members, so 7 gives (SynPacketType)7.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        SynPacketType o = (SynPacketType)arg0;
        ToLua.Push(L, o);
        return 1;
    }
}
