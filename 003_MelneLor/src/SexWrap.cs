/*
 * Exposes the Sex enum to Lua. Register adds read-only None, Man, Woman and All values plus an
 * IntToEnum converter. It then installs CheckType and Push as the TypeTraits and StackTraits hooks
 * for Sex, so ToLua's generic code can check and push Sex values. Each getter pushes its boxed
 * enum value and returns 1.
 */
using System;
using LuaInterface;

public class SexWrap
{
    public static void Register(LuaState L)
    {
        L.BeginEnum(typeof(Sex));
        L.RegVar("None", new LuaCSFunction(SexWrap.get_None), (LuaCSFunction)null);
        L.RegVar("Man", new LuaCSFunction(SexWrap.get_Man), (LuaCSFunction)null);
        L.RegVar("Woman", new LuaCSFunction(SexWrap.get_Woman), (LuaCSFunction)null);
        L.RegVar("All", new LuaCSFunction(SexWrap.get_All), (LuaCSFunction)null);
        L.RegFunction("IntToEnum", new LuaCSFunction(SexWrap.IntToEnum));
        L.EndEnum();
        // The hooks are set after EndEnum and reference this class's private CheckType and Push
        // methods.
        TypeTraits<Sex>.Check = new Func<IntPtr, int, bool>(SexWrap.CheckType);
        StackTraits<Sex>.Push = new Action<IntPtr, Sex>(SexWrap.Push);
    }

    private static void Push(IntPtr L, Sex arg)
    {
        ToLua.Push(L, (Enum)arg);
    }

    private static bool CheckType(IntPtr L, int pos)
    {
        return TypeChecker.CheckEnumType(typeof(Sex), L, pos);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_None(IntPtr L)
    {
        ToLua.Push(L, (Enum)Sex.None);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Man(IntPtr L)
    {
        ToLua.Push(L, (Enum)Sex.Man);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Woman(IntPtr L)
    {
        ToLua.Push(L, (Enum)Sex.Woman);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_All(IntPtr L)
    {
        ToLua.Push(L, (Enum)Sex.All);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IntToEnum(IntPtr L)
    {
        // lua_tonumber yields 0 for a non-number, and the cast truncates fractions. No range check
        // is made, so IntToEnum(99) produces a Sex value with no named member.
        int arg = (int)LuaDLL.lua_tonumber(L, 1);
        Sex obj = (Sex)arg;
        ToLua.Push(L, (Enum)obj);
        return 1;
    }
}
