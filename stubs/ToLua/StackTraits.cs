// Stand-in for ToLua's StackTraits<T>: how a T is pushed to and read from the Lua stack; enum wraps set Push.
using System;

namespace LuaInterface
{
    public static class StackTraits<T>
    {
        public static Action<IntPtr, T> Push = (L, o) => ToLua.Push(L, o);
        public static Func<IntPtr, int, T> Check = (L, pos) => (T)ToLua.CheckObject(L, pos, typeof(T));
    }
}
