/*
 * Exposes UIModelHorseInfo to Lua through ToLua as a subclass of ClsModelData, with a New
 * constructor, conStr and a __tostring hook.
 */
using System;
using LuaInterface;
using System.Text;

public class UIModelHorseInfoWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UIModelHorseInfo), typeof(ClsModelData));

        L.RegFunction("conStr", conStr);

        L.RegFunction("New", _CreateUIModelHorseInfo);
        L.RegFunction("__tostring", ToLua.op_ToString);

        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateUIModelHorseInfo(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Only the two-argument form (reader, row) is accepted; any other count raises a Lua
            // error instead of constructing an object.
            if (count == 2)
            {
                ITabReader arg0 = (ITabReader)ToLua.CheckObject<ITabReader>(L, 1);
                // The Lua number is cast to int, so a row of 3.7 becomes 3.
                int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
                UIModelHorseInfo obj = new UIModelHorseInfo(arg0, arg1);
                ToLua.PushObject(L, obj);
                return 1;
            }

            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UIModelHorseInfo.New");
        }
        catch (Exception e)
        {
            // Any C# exception, such as a failed type check, is turned into a Lua error instead of
            // escaping the callback.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int conStr(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            UIModelHorseInfo obj = (UIModelHorseInfo)ToLua.CheckObject<UIModelHorseInfo>(L, 1);
            StringBuilder o = obj.conStr();
            ToLua.PushSealed(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
