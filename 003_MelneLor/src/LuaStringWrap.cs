/*
 * Registers LuaString with a ToLua state and converts values between the Lua stack and its static
 * helpers. sformat forwards every stack value as one params array. Replace picks its char or
 * string overload by checking the types in slots 2 and 3. Results go back to Lua as strings, and
 * exceptions become Lua errors.
 */
using System;
using LuaInterface;

public class LuaStringWrap
{
    public static void Register(LuaState L)
    {

        L.BeginClass(typeof(LuaString), typeof(System.Object), null);
        L.RegFunction("sformat", sformat);
        L.RegFunction("Replace", Replace);
        L.RegFunction("New", _CreateLuaString);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateLuaString(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                LuaString obj = new LuaString();
                ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaString.New");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int sformat(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);
            // Every value from slot 1 up to count becomes an element of args, so sformat("{0}", x)
            // arrives as two objects.
            object[] args = ToLua.ToParamsObject(L, 1, count);

            string o = LuaString.sformat(args);
            // One string is pushed, so the function returns 1.
            LuaDLL.lua_pushstring(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Replace(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // The char overload is tried first. Chars travel as numeric codes, so Replace(s, 97,
            // 98) replaces each 'a' with 'b'.
            if (count == 3 && TypeChecker.CheckTypes<char, char>(L, 2))
            {
                string str = ToLua.CheckString(L, 1);
                char oldStr = (char)LuaDLL.lua_tonumber(L, 2);
                char newStr = (char)LuaDLL.lua_tonumber(L, 3);
                string o = LuaString.Replace(str, oldStr, newStr);
                LuaDLL.lua_pushstring(L, o);
                return 1;
            }
            else if (count == 3 && TypeChecker.CheckTypes<string, string>(L, 2))
            {
                string str = ToLua.CheckString(L, 1);
                string oldStr = ToLua.ToString(L, 2);
                string newStr = ToLua.ToString(L, 3);
                string o = LuaString.Replace(str, oldStr, newStr);
                LuaDLL.lua_pushstring(L, o);
                return 1;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaString.Replace");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
