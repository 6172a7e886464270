/*
 * Exposes the nested ZhenfaInfo.ZhenfaTypeEnum to Lua through the LuaInterface binding layer.
 * Register opens an enum table on the given LuaState and binds each member name to a getter that
 * pushes that value. It also adds an IntToEnum converter and closes the table. It then stores the
 * type-check and push delegates in TypeTraits and StackTraits, so generic marshalling code can
 * test and push this enum.
 */
using System;
using LuaInterface;

public class ZhenfaInfo_ZhenfaTypeEnumWrap
{
    public ZhenfaInfo_ZhenfaTypeEnumWrap()
    {
        return;
    }

    public static void Register(LuaState L)
    {
        L.BeginEnum(typeof(ZhenfaInfo.ZhenfaTypeEnum));
        // Passing null as the setter gives Lua no way to assign to these members.
        L.RegVar("None", new LuaCSFunction(ZhenfaInfo_ZhenfaTypeEnumWrap.get_None), null);
        L.RegVar("Chongfeng", new LuaCSFunction(ZhenfaInfo_ZhenfaTypeEnumWrap.get_Chongfeng), null);
        L.RegVar("BanFang", new LuaCSFunction(ZhenfaInfo_ZhenfaTypeEnumWrap.get_BanFang), null);
        L.RegVar("Fang", new LuaCSFunction(ZhenfaInfo_ZhenfaTypeEnumWrap.get_Fang), null);
        L.RegVar("Zhandou", new LuaCSFunction(ZhenfaInfo_ZhenfaTypeEnumWrap.get_Zhandou), null);
        L.RegVar("Zhihui", new LuaCSFunction(ZhenfaInfo_ZhenfaTypeEnumWrap.get_Zhihui), null);
        L.RegFunction("IntToEnum", new LuaCSFunction(ZhenfaInfo_ZhenfaTypeEnumWrap.IntToEnum));
        L.EndEnum();
        // These static generic fields hold one delegate per enum type, so a second call to
        // Register overwrites them.
        TypeTraits<ZhenfaInfo.ZhenfaTypeEnum>.Check = new Func<IntPtr, int, bool>(ZhenfaInfo_ZhenfaTypeEnumWrap.CheckType);
        StackTraits<ZhenfaInfo.ZhenfaTypeEnum>.Push = new Action<IntPtr, ZhenfaInfo.ZhenfaTypeEnum>(ZhenfaInfo_ZhenfaTypeEnumWrap.Push);
        return;
    }

    /// <summary>
    /// Each getter returns 1, the number of values it left on the Lua stack, as Lua C functions
    /// require.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_None(IntPtr L)
    {
        ToLua.Push(L, ZhenfaInfo.ZhenfaTypeEnum.None);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Chongfeng(IntPtr L)
    {
        ToLua.Push(L, ZhenfaInfo.ZhenfaTypeEnum.Chongfeng);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_BanFang(IntPtr L)
    {
        ToLua.Push(L, ZhenfaInfo.ZhenfaTypeEnum.BanFang);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Fang(IntPtr L)
    {
        ToLua.Push(L, ZhenfaInfo.ZhenfaTypeEnum.Fang);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Zhandou(IntPtr L)
    {
        ToLua.Push(L, ZhenfaInfo.ZhenfaTypeEnum.Zhandou);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Zhihui(IntPtr L)
    {
        ToLua.Push(L, ZhenfaInfo.ZhenfaTypeEnum.Zhihui);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IntToEnum(IntPtr L)
    {
        // Argument 1 is read as a Lua number and truncated toward zero, so 2.7 becomes 2. A
        // non-numeric argument reads as 0. The enum cast checks no range, so an integer with no
        // named member is pushed as an unnamed value.
        var number = (int)LuaDLL.lua_tonumber(L, 1);
        var value = (ZhenfaInfo.ZhenfaTypeEnum)number;
        ToLua.Push(L, value);
        return 1;
    }

    private static void Push(IntPtr L, ZhenfaInfo.ZhenfaTypeEnum arg)
    {
        ToLua.Push(L, arg);
        return;
    }

    /// <summary>
    /// TypeChecker decides whether the Lua value at pos counts as this enum type.
    /// </summary>
    private static bool CheckType(IntPtr L, int pos)
    {
        return TypeChecker.CheckEnumType(typeof(ZhenfaInfo.ZhenfaTypeEnum), L, pos);
    }
}
