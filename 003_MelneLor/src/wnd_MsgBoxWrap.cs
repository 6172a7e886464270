/*
 * Exposes wnd_MsgBox to Lua through toLua. Register binds each Lua name to a static handler. Each
 * handler reads its arguments from the Lua stack, calls the C# member and returns the number of
 * values it pushed back. Any exception is turned into a Lua error by toluaL_exception instead of
 * crossing into native code. Show and Hide each serve two C# overloads and choose between them by
 * argument count.
 */
using System;
using LuaInterface;

public class wnd_MsgBoxWrap
{
    public static void Register(LuaState L)
    {
        // The class is registered as deriving from wnd_base, so members of that class stay
        // reachable on these objects from Lua.
        L.BeginClass(typeof(wnd_MsgBox), typeof(wnd_base));
        L.RegFunction("SetTitle", SetTitle);
        L.RegFunction("ShowMsgBox", ShowMsgBox);
        L.RegFunction("Show", Show);
        L.RegFunction("Hide", Hide);
        L.RegFunction("New", _Createwnd_MsgBox);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // ResName and DependPacks get a null setter, so Lua can read them but not assign them.
        // Single has both a getter and a setter.
        L.RegVar("ResName", get_ResName, null);
        L.RegVar("DependPacks", get_DependPacks, null);
        L.RegVar("Single", get_Single, set_Single);
        L.RegFunction("OnMsgBoxClose", wnd_MsgBox_OnMsgBoxClose);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _Createwnd_MsgBox(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);
            if (count == 0)
            {
                wnd_MsgBox obj = new wnd_MsgBox();
                ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: wnd_MsgBox.New");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetTitle(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            wnd_MsgBox obj = (wnd_MsgBox)ToLua.CheckObject<wnd_MsgBox>(L, 1);
            string arg0 = ToLua.CheckString(L, 2);
            obj.SetTitle(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ShowMsgBox(IntPtr L)
    {
        try
        {
            // Five arguments: the box object, three strings and a delegate of type OnMsgBoxClose.
            // That delegate can be built from a Lua function with the OnMsgBoxClose entry below.
            ToLua.CheckArgsCount(L, 5);
            wnd_MsgBox obj = (wnd_MsgBox)ToLua.CheckObject<wnd_MsgBox>(L, 1);
            string arg0 = ToLua.CheckString(L, 2);
            string arg1 = ToLua.CheckString(L, 3);
            string arg2 = ToLua.CheckString(L, 4);
            wnd_MsgBox.OnMsgBoxClose arg3 = (wnd_MsgBox.OnMsgBoxClose)ToLua.CheckDelegate<wnd_MsgBox.OnMsgBoxClose>(L, 5);
            obj.ShowMsgBox(arg0, arg1, arg2, arg3);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Show(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);
            // Two arguments mean the instance form box:Show(seconds), inherited from wnd_base.
            // Five mean the static form Show(msg, btn1, btn2, self, func). Any other count raises
            // a Lua error.
            if (count == 2)
            {
                wnd_MsgBox obj = (wnd_MsgBox)ToLua.CheckObject<wnd_MsgBox>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                obj.Show(arg0);
                return 0;
            }
            else if (count == 5)
            {
                string arg0 = ToLua.CheckString(L, 1);
                string arg1 = ToLua.CheckString(L, 2);
                string arg2 = ToLua.CheckString(L, 3);
                // The fourth argument may be any Lua value, including nil, and is passed on
                // unchecked as the callback's self.
                object arg3 = ToLua.ToVarObject(L, 4);
                LuaFunction arg4 = ToLua.CheckLuaFunction(L, 5);
                wnd_MsgBox.Show(arg0, arg1, arg2, arg3, arg4);
                return 0;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to method: wnd_MsgBox.Show");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Hide(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);
            // Zero arguments call the static Hide, which hides Single at once. Two arguments call
            // the instance Hide with a fade time, as in box:Hide(0.5).
            if (count == 0)
            {
                wnd_MsgBox.Hide();
                return 0;
            }
            else if (count == 2)
            {
                wnd_MsgBox obj = (wnd_MsgBox)ToLua.CheckObject<wnd_MsgBox>(L, 1);
                float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
                obj.Hide(arg0);
                return 0;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to method: wnd_MsgBox.Hide");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ResName(IntPtr L)
    {
        try
        {
            LuaDLL.lua_pushstring(L, wnd_MsgBox.ResName);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_DependPacks(IntPtr L)
    {
        try
        {
            LuaDLL.lua_pushstring(L, wnd_MsgBox.DependPacks);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Single(IntPtr L)
    {
        try
        {
            ToLua.PushObject(L, wnd_MsgBox.Single);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_Single(IntPtr L)
    {
        try
        {
            // The value being assigned is read from argument 2, and argument 1 is not used.
            wnd_MsgBox arg0 = (wnd_MsgBox)ToLua.CheckObject<wnd_MsgBox>(L, 2);
            wnd_MsgBox.Single = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int wnd_MsgBox_OnMsgBoxClose(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);
            LuaFunction func = ToLua.CheckLuaFunction(L, 1);
            if (count == 1)
            {
                Delegate arg0 = DelegateTraits<wnd_MsgBox.OnMsgBoxClose>.Create(func);
                ToLua.Push(L, arg0);
            }
            else
            {
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate arg0 = DelegateTraits<wnd_MsgBox.OnMsgBoxClose>.Create(func, self);
                ToLua.Push(L, arg0);
            }
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
