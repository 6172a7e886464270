/*
 * Exposes ZhenfaInfo to Lua through ToLua. Register must be called while the LuaState is being set
 * up: it opens the class, binds the methods, the constant and the properties, then closes it.
 * Properties registered with a null setter are read-only in Lua, so only ZhenInfo and
 * ZhenweiChargeFx can be assigned. Each callback reads its arguments from the Lua stack, calls the
 * C# member, pushes any result and returns the number of values pushed. C# exceptions are turned
 * into Lua errors by toluaL_exception.
 */
using System;
using LuaInterface;

public class ZhenfaInfoWrap
{
    public static void Register(LuaState L)
    {
        // Registers ZhenfaInfo with object as its base in the Lua class table.
        L.BeginClass(typeof(ZhenfaInfo), typeof(object));
        L.RegFunction("BuildLinks", BuildLinks);
        L.RegFunction("conStr", conStr);
        // FillFieldIndex is not registered, so C# must fill the column indices before Lua calls
        // New.
        L.RegFunction("New", _CreateZhenfaInfo);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // The literal 4 is registered, not read from ZhenfaInfo.LCount, so changing that constant
        // needs this value changed too.
        L.RegConstant("LCount", 4);
        L.RegVar("ID", get_ID, null);
        L.RegVar("ZhenName", get_ZhenName, null);
        L.RegVar("Jianjie", get_Jianjie, null);
        L.RegVar("StartLv", get_StartLv, null);
        L.RegVar("IsFangyuzhen", get_IsFangyuzhen, null);
        L.RegVar("IsYincang", get_IsYincang, null);
        L.RegVar("ZhenfaBuzhi", get_ZhenfaBuzhi, null);
        L.RegVar("ZhenInfo", get_ZhenInfo, set_ZhenInfo);
        L.RegVar("Icon", get_Icon, null);
        L.RegVar("ZhenfaType", get_ZhenfaType, null);
        L.RegVar("ZhenweiChargeFx", get_ZhenweiChargeFx, set_ZhenweiChargeFx);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateZhenfaInfo(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Only the (reader, row) form is accepted; any other argument count raises a Lua
            // error, not a C# exception.
            if (count == 2)
            {
                // CheckObject checks that argument 1 is an ITabReader before the cast.
                ITabReader reader = (ITabReader)ToLua.CheckObject<ITabReader>(L, 1);
                // A fractional Lua number is truncated by the int cast, so 1.9 becomes 1 and
                // reads row 1.
                int row = (int)LuaDLL.luaL_checknumber(L, 2);
                ZhenfaInfo obj = new ZhenfaInfo(reader, row);
                // Returning 1 tells Lua one value, the new object, was pushed.
                ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ZhenfaInfo.New");
            }
        }
        catch (Exception e)
        {
            // Exceptions thrown while reading the row are converted to a Lua error here.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int BuildLinks(IntPtr L)
    {
        try
        {
            // The one argument is the object itself, so Lua calls this with colon syntax and no
            // further arguments.
            ToLua.CheckArgsCount(L, 1);
            ZhenfaInfo obj = (ZhenfaInfo)ToLua.CheckObject<ZhenfaInfo>(L, 1);
            obj.BuildLinks();
            // Returns 0 because BuildLinks gives nothing back to Lua.
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int conStr(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            ZhenfaInfo obj = (ZhenfaInfo)ToLua.CheckObject<ZhenfaInfo>(L, 1);
            System.Text.StringBuilder ret = obj.conStr();
            // PushSealed is used rather than lua_pushstring, so Lua receives the StringBuilder as
            // an object, not as a Lua string.
            ToLua.PushSealed(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ID(IntPtr L)
    {
        // Declared outside the try so the catch can pass it to toluaL_exception together with the
        // nil-index message.
        object o = null;

        try
        {
            // ToObject does no type check; the cast throws for a value that is not a ZhenfaInfo,
            // and a nil self makes obj null, so the property read throws.
            o = ToLua.ToObject(L, 1);
            ZhenfaInfo obj = (ZhenfaInfo)o;
            short ret = obj.ID;
            // The short is widened to a Lua number.
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ID on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ZhenName(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            ZhenfaInfo obj = (ZhenfaInfo)o;
            // ZhenName stays null until BuildLinks has run on this object.
            string ret = obj.ZhenName;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ZhenName on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Jianjie(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            ZhenfaInfo obj = (ZhenfaInfo)o;
            // Jianjie, like ZhenName, is only set by BuildLinks.
            string ret = obj.Jianjie;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Jianjie on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_StartLv(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            ZhenfaInfo obj = (ZhenfaInfo)o;
            // StartLv reads 0 until BuildLinks has copied it from the intro record.
            short ret = obj.StartLv;
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index StartLv on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_IsFangyuzhen(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            ZhenfaInfo obj = (ZhenfaInfo)o;
            bool ret = obj.IsFangyuzhen;
            // Pushed as a Lua boolean, although the table column it comes from holds 1 or another
            // number.
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsFangyuzhen on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_IsYincang(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            ZhenfaInfo obj = (ZhenfaInfo)o;
            short ret = obj.IsYincang;
            // Unlike IsFangyuzhen, this flag stays a number in Lua.
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsYincang on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ZhenfaBuzhi(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            ZhenfaInfo obj = (ZhenfaInfo)o;
            string[] ret = obj.ZhenfaBuzhi;
            // Pushed as a C# array object; it is null until BuildLinks has split the layout
            // string.
            ToLua.Push(L, (Array)ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ZhenfaBuzhi on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ZhenInfo(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            ZhenfaInfo obj = (ZhenfaInfo)o;
            TacticalDeployment[] ret = obj.ZhenInfo;
            // ZhenInfo comes from the level-up record's TN unless Lua has since assigned its own
            // array.
            ToLua.Push(L, (Array)ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ZhenInfo on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Icon(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            ZhenfaInfo obj = (ZhenfaInfo)o;
            string ret = obj.Icon;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Icon on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ZhenfaType(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            ZhenfaInfo obj = (ZhenfaInfo)o;
            ZhenfaInfo.ZhenfaTypeEnum ret = obj.ZhenfaType;
            // The Enum overload is used, so Lua gets an enum value rather than a bare integer.
            ToLua.Push(L, (Enum)ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ZhenfaType on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ZhenweiChargeFx(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            ZhenfaInfo obj = (ZhenfaInfo)o;
            ZhenfaInfo.chargeFx[] ret = obj.ZhenweiChargeFx;
            // ZhenweiChargeFx is null until BuildLinks has run, and holds default entries until
            // conStr fills them.
            ToLua.Push(L, (Array)ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ZhenweiChargeFx on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ZhenInfo(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            ZhenfaInfo obj = (ZhenfaInfo)o;
            // Argument 2 must be a TacticalDeployment array; the next BuildLinks call replaces it
            // with the level-up record's TN.
            TacticalDeployment[] arg0 = ToLua.CheckObjectArray<TacticalDeployment>(L, 2);
            obj.ZhenInfo = arg0;
            return 0;
        }
        catch (Exception e)
        {
            // The nil-index message is reused for setters, so a nil self on assignment also
            // reports an index error.
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ZhenInfo on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ZhenweiChargeFx(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            ZhenfaInfo obj = (ZhenfaInfo)o;
            // A Lua-assigned array should be no longer than the level-up record's effect list,
            // because conStr indexes that list by the same position; BuildLinks discards it
            // anyway.
            ZhenfaInfo.chargeFx[] arg0 = ToLua.CheckStructArray<ZhenfaInfo.chargeFx>(L, 2);
            obj.ZhenweiChargeFx = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ZhenweiChargeFx on a nil value");
        }
    }
}
