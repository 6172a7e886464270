/*
 * Registers UIModelInfo with Lua through ToLua as a subclass of ClsModelData. It adds a
 * two-argument New constructor, conStr, __tostring, and read-only properties for the lighting
 * values, particle names and LightType. Each callback takes its arguments from the Lua stack,
 * calls into the C# object, pushes one result and returns 1. toluaL_exception turns every C#
 * exception into a Lua error.
 */
using System;
using LuaInterface;
using System.Text;

public class UIModelInfoWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UIModelInfo), typeof(ClsModelData));

        L.RegFunction("conStr", conStr);

        L.RegFunction("New", _CreateUIModelInfo);
        L.RegFunction("__tostring", ToLua.op_ToString);

        // Passing null as the setter makes each of these properties read-only from Lua.
        L.RegVar("LightTypeW", get_LightTypeW, null);
        L.RegVar("LightTypeIos", get_LightTypeIos, null);
        L.RegVar("LightTypeAndroid", get_LightTypeAndroid, null);
        L.RegVar("ParticleR4", get_ParticleR4, null);
        L.RegVar("ParticleR7", get_ParticleR7, null);
        L.RegVar("ParticleRebirth", get_ParticleRebirth, null);
        L.RegVar("LightType", get_LightType, null);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateUIModelInfo(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Only New(reader, row) is supported; any other argument count raises a Lua error.
            if (count == 2)
            {
                ITabReader arg0 = (ITabReader)ToLua.CheckObject<ITabReader>(L, 1);
                // luaL_checknumber raises a Lua error for a non-number, and the int cast truncates
                // a fractional row.
                int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
                UIModelInfo obj = new UIModelInfo(arg0, arg1);
                ToLua.PushObject(L, obj);
                return 1;
            }

            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UIModelInfo.New");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int conStr(IntPtr L)
    {
        try
        {
            // Exactly one argument is allowed: the instance, as passed by obj:conStr() in Lua.
            ToLua.CheckArgsCount(L, 1);
            UIModelInfo obj = (UIModelInfo)ToLua.CheckObject<UIModelInfo>(L, 1);
            StringBuilder o = obj.conStr();
            // The StringBuilder is pushed as an object reference rather than converted to a Lua
            // string.
            ToLua.PushSealed(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LightTypeW(IntPtr L)
    {
        object o = null;

        try
        {
            // Index 1 is the value being indexed. If it is nil or not a UIModelInfo, the cast
            // throws, and the catch reports the object with a message naming the field.
            o = ToLua.ToObject(L, 1);
            UIModelInfo obj = (UIModelInfo)o;
            short ret = obj.LightTypeW;
            // The short is widened to int and pushed as a Lua number, so a stored -1 reads as -1
            // in Lua.
            LuaDLL.lua_pushnumber(L, (int)ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index LightTypeW on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LightTypeIos(IntPtr L)
    {
        object o = null;

        try
        {
            // Same pattern as get_LightTypeW, reading the iOS column.
            o = ToLua.ToObject(L, 1);
            UIModelInfo obj = (UIModelInfo)o;
            short ret = obj.LightTypeIos;
            LuaDLL.lua_pushnumber(L, (int)ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index LightTypeIos on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LightTypeAndroid(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIModelInfo obj = (UIModelInfo)o;
            short ret = obj.LightTypeAndroid;
            LuaDLL.lua_pushnumber(L, (int)ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index LightTypeAndroid on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ParticleR4(IntPtr L)
    {
        object o = null;

        try
        {
            // Particle getters push the stored name as a Lua string.
            o = ToLua.ToObject(L, 1);
            UIModelInfo obj = (UIModelInfo)o;
            string ret = obj.ParticleR4;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ParticleR4 on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ParticleR7(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIModelInfo obj = (UIModelInfo)o;
            string ret = obj.ParticleR7;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ParticleR7 on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ParticleRebirth(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIModelInfo obj = (UIModelInfo)o;
            string ret = obj.ParticleRebirth;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index ParticleRebirth on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LightType(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            UIModelInfo obj = (UIModelInfo)o;
            // LightType is read from LightTypeAndroid, so this returns the same number as
            // get_LightTypeAndroid.
            short ret = obj.LightType;
            LuaDLL.lua_pushnumber(L, (int)ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index LightType on a nil value");
        }
    }
}
