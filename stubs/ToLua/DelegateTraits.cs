// Stand-in for ToLua's DelegateTraits<T>: makes a delegate of type T from a Lua function (DelegateFactory).
using System;

namespace LuaInterface
{
    public static class DelegateTraits<T>
    {
        public static Delegate Create(LuaFunction func)
        {
            return GameLinks.CreateDelegate(typeof(T), func, null, false);
        }

        public static Delegate Create(LuaFunction func, LuaTable self)
        {
            return GameLinks.CreateDelegate(typeof(T), func, self, true);
        }
    }
}
