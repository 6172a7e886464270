/*
 * Exposes the MaskGuide component to Lua by registering a class table whose functions and
 * properties forward to a MaskGuide instance. Register must run while the Lua state is being
 * bound, before scripts use MaskGuide. Each callback reads self from Lua stack slot 1 and checks
 * the arguments after it. It then calls the matching MaskGuide member and returns the number of
 * values it pushed back to Lua. Any .NET exception is caught and turned into a Lua error, so none
 * crosses the native boundary.
 */
using System;
using UnityEngine;
using LuaInterface;

public class MaskGuideWrap
{
    public static void Register(LuaState L)
    {
        // MonoBehaviour is given as the base type, so members registered for the base class also
        // work on MaskGuide values from Lua.
        L.BeginClass(typeof(MaskGuide), typeof(UnityEngine.MonoBehaviour));
        L.RegFunction("Show", Show);
        L.RegFunction("MoveButtonToPanel", MoveButtonToPanel);
        L.RegFunction("guideButtonClick", guideButtonClick);
        L.RegFunction("SetLessonBtnToUICamra", SetLessonBtnToUICamra);
        L.RegFunction("LessonButtonClick", LessonButtonClick);
        L.RegFunction("UpPanelDepth", UpPanelDepth);
        L.RegFunction("DownPanelDepth", DownPanelDepth);
        L.RegFunction("SetTarget", SetTarget);
        L.RegFunction("SetPanelDepth", SetPanelDepth);
        L.RegFunction("ClearButton", ClearButton);
        // Lua calls __eq when two MaskGuide values are compared with ==, which routes the
        // comparison to op_Equality below instead of Lua's identity check.
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.RegVar("newbiePanelName", get_newbiePanelName, set_newbiePanelName);
        // GuideButton has no setter, so Lua can read this property but cannot assign it.
        L.RegVar("GuideButton", get_GuideButton, null);
        // EndClass closes the class table opened by BeginClass; registrations made after it would
        // not go into MaskGuide.
        L.EndClass();
    }

    /// <summary>
    /// Native Lua calls back into these static methods; the attribute marks them so that
    /// ahead-of-time compiled builds can provide native entry points for them.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Show(IntPtr L)
    {
        try
        {
            // Slot 1 is the instance, so obj:Show(true) gives exactly 2 values; any other count
            // raises a Lua error before obj is touched.
            ToLua.CheckArgsCount(L, 2);
            MaskGuide obj = (MaskGuide)ToLua.CheckObject<MaskGuide>(L, 1);
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.Show(arg0);
            // The return value tells Lua how many results were pushed; 0 means the call returns
            // nothing to the script.
            return 0;
        }
        catch (Exception e)
        {
            // Turns the caught exception into a Lua error, so a failure in MaskGuide appears to
            // the script as a normal Lua error.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MoveButtonToPanel(IntPtr L)
    {
        try
        {
            // The stack top counts self plus the arguments and chooses the overload. For example,
            // obj:MoveButtonToPanel(go, pos, true) gives 4, which selects the three-argument form.
            int count = LuaDLL.lua_gettop(L);

            if (count == 3)
            {
                MaskGuide obj = (MaskGuide)ToLua.CheckObject<MaskGuide>(L, 1);
                GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
                Vector3 arg1 = ToLua.ToVector3(L, 3);
                obj.MoveButtonToPanel(arg0, arg1);
                return 0;
            }
            else if (count == 4)
            {
                MaskGuide obj = (MaskGuide)ToLua.CheckObject<MaskGuide>(L, 1);
                GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
                Vector3 arg1 = ToLua.ToVector3(L, 3);
                bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
                obj.MoveButtonToPanel(arg0, arg1, arg2);
                return 0;
            }
            else if (count == 5)
            {
                MaskGuide obj = (MaskGuide)ToLua.CheckObject<MaskGuide>(L, 1);
                GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
                Vector3 arg1 = ToLua.ToVector3(L, 3);
                bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
                bool arg3 = LuaDLL.luaL_checkboolean(L, 5);
                obj.MoveButtonToPanel(arg0, arg1, arg2, arg3);
                return 0;
            }
            else
            {
                // Any count other than 3, 4 or 5 has no matching overload, so the call fails with
                // this message.
                return LuaDLL.luaL_throw(L, "invalid arguments to method: MaskGuide.MoveButtonToPanel");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int guideButtonClick(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            MaskGuide obj = (MaskGuide)ToLua.CheckObject<MaskGuide>(L, 1);
            GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
            obj.guideButtonClick(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetLessonBtnToUICamra(IntPtr L)
    {
        try
        {
            // The same count-based choice as MoveButtonToPanel: 3, 4 or 5 values select the two-,
            // three- or four-argument overload.
            int count = LuaDLL.lua_gettop(L);

            if (count == 3)
            {
                MaskGuide obj = (MaskGuide)ToLua.CheckObject<MaskGuide>(L, 1);
                GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
                Vector3 arg1 = ToLua.ToVector3(L, 3);
                obj.SetLessonBtnToUICamra(arg0, arg1);
                return 0;
            }
            else if (count == 4)
            {
                MaskGuide obj = (MaskGuide)ToLua.CheckObject<MaskGuide>(L, 1);
                GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
                Vector3 arg1 = ToLua.ToVector3(L, 3);
                bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
                obj.SetLessonBtnToUICamra(arg0, arg1, arg2);
                return 0;
            }
            else if (count == 5)
            {
                MaskGuide obj = (MaskGuide)ToLua.CheckObject<MaskGuide>(L, 1);
                GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
                Vector3 arg1 = ToLua.ToVector3(L, 3);
                bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
                bool arg3 = LuaDLL.luaL_checkboolean(L, 5);
                obj.SetLessonBtnToUICamra(arg0, arg1, arg2, arg3);
                return 0;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to method: MaskGuide.SetLessonBtnToUICamra");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LessonButtonClick(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            MaskGuide obj = (MaskGuide)ToLua.CheckObject<MaskGuide>(L, 1);
            GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
            obj.LessonButtonClick(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpPanelDepth(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            MaskGuide obj = (MaskGuide)ToLua.CheckObject<MaskGuide>(L, 1);
            GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
            obj.UpPanelDepth(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DownPanelDepth(IntPtr L)
    {
        try
        {
            // Only self is expected, so Lua must call this as obj:DownPanelDepth() with no
            // arguments.
            ToLua.CheckArgsCount(L, 1);
            MaskGuide obj = (MaskGuide)ToLua.CheckObject<MaskGuide>(L, 1);
            obj.DownPanelDepth();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetTarget(IntPtr L)
    {
        try
        {
            // Expects self, a GameObject and a boolean. luaL_checkboolean raises a Lua error if
            // slot 3 is not a boolean.
            ToLua.CheckArgsCount(L, 3);
            MaskGuide obj = (MaskGuide)ToLua.CheckObject<MaskGuide>(L, 1);
            GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
            bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
            obj.SetTarget(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetPanelDepth(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            MaskGuide obj = (MaskGuide)ToLua.CheckObject<MaskGuide>(L, 1);
            GameObject arg0 = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
            bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
            obj.SetPanelDepth(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ClearButton(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            MaskGuide obj = (MaskGuide)ToLua.CheckObject<MaskGuide>(L, 1);
            obj.ClearButton();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int op_Equality(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            // ToObject does not check types, so any two values can be compared. A value that is
            // not a UnityEngine.Object fails the cast, and the handler turns that into a Lua
            // error.
            UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
            // UnityEngine.Object's == operator is used, so a destroyed object compares equal to
            // null, unlike a plain reference check.
            bool o = arg0 == arg1;
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_newbiePanelName(IntPtr L)
    {
        // o is declared outside the try so the catch block can pass whatever was read from slot 1
        // along with the nil-index message.
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            MaskGuide obj = (MaskGuide)o;
            string ret = obj.newbiePanelName;
            // Pushes the string as a Lua string, so the script gets a copy of the text and cannot
            // change the field through it.
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index newbiePanelName on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuideButton(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            MaskGuide obj = (MaskGuide)o;
            UnityEngine.GameObject ret = obj.GuideButton;
            // GameObject is a sealed class, so it is pushed with PushSealed, which uses that exact
            // type.
            ToLua.PushSealed(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index GuideButton on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_newbiePanelName(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            MaskGuide obj = (MaskGuide)o;
            // CheckString raises a Lua error if slot 2 is not a string, so the field is set only
            // when the value is valid.
            string arg0 = ToLua.CheckString(L, 2);
            obj.newbiePanelName = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index newbiePanelName on a nil value");
        }
    }
}
