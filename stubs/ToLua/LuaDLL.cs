// Stand-in for ToLua's LuaDLL (the raw Lua C API as the wraps call it), handed on to KeraLua (Lua 5.4).
// Errors are never raised from here: luaL_throw and toluaL_exception record the message on the state, and
// the trampoline that called the wrap raises it in Lua after the wrap has returned (see LuaState.Trampoline).
using System;
using KLua = KeraLua;

namespace LuaInterface
{
    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L) { return LuaState.K(L).GetTop(); }

        // Lua 5.4 keeps integers apart from floats: a whole value is pushed as an integer so that it prints
        // and compares the way the scripts (written for doubles) expect.
        public static void lua_pushnumber(IntPtr L, double n)
        {
            if (n == Math.Floor(n) && Math.Abs(n) <= 9007199254740992.0) LuaState.K(L).PushInteger((long)n);
            else LuaState.K(L).PushNumber(n);
        }

        public static void lua_pushinteger(IntPtr L, long n) { LuaState.K(L).PushInteger(n); }
        public static void lua_pushboolean(IntPtr L, bool b) { LuaState.K(L).PushBoolean(b); }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) LuaState.K(L).PushNil();
            else LuaState.K(L).PushString(s);
        }

        public static void lua_pushlightuserdata(IntPtr L, IntPtr p) { LuaState.K(L).PushLightUserData(p); }
        public static double lua_tonumber(IntPtr L, int idx) { return LuaState.K(L).ToNumber(idx); }
        public static bool lua_toboolean(IntPtr L, int idx) { return LuaState.K(L).ToBoolean(idx); }
        public static int lua_isuserdata(IntPtr L, int idx) { return LuaState.K(L).IsUserData(idx) ? 1 : 0; }

        public static double luaL_checknumber(IntPtr L, int idx)
        {
            var k = LuaState.K(L);
            if (k.Type(idx) != KLua.LuaType.Number && !k.IsNumber(idx))
                throw new LuaException(string.Format("bad argument #{0} (number expected, got {1})", idx, k.TypeName(idx)));
            return k.ToNumber(idx);
        }

        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            var k = LuaState.K(L);
            if (k.Type(idx) != KLua.LuaType.Boolean)
                throw new LuaException(string.Format("bad argument #{0} (boolean expected, got {1})", idx, k.TypeName(idx)));
            return k.ToBoolean(idx);
        }

        public static int luaL_throw(IntPtr L, string msg)
        {
            LuaState.Get(L).SetPendingError(msg);
            return 0;
        }

        public static int toluaL_exception(IntPtr L, Exception e, object o = null, string msg = null)
        {
            // The message for a nil object is meant for o == null; otherwise the exception tells what failed.
            string text = (o == null && msg != null) ? msg : e.Message;
            LuaState.Get(L).SetPendingError(text);
            return 0;
        }

        public static void tolua_pushint64(IntPtr L, long n) { LuaState.K(L).PushInteger(n); }

        public static long tolua_checkint64(IntPtr L, int idx)
        {
            var k = LuaState.K(L);
            if (!k.IsNumber(idx))
                throw new LuaException(string.Format("bad argument #{0} (int64 expected, got {1})", idx, k.TypeName(idx)));
            return tolua_toint64(L, idx);
        }

        public static long tolua_toint64(IntPtr L, int idx)
        {
            var k = LuaState.K(L);
            return k.IsInteger(idx) ? k.ToInteger(idx) : (long)k.ToNumber(idx);
        }

        public static ulong tolua_touint64(IntPtr L, int idx) { return (ulong)tolua_toint64(L, idx); }
    }
}
