// Stand-in for ToLua's TypeTraits<T>: the type check for T; enum wraps set their own.
using System;

namespace LuaInterface
{
    public static class TypeTraits<T>
    {
        public static Func<IntPtr, int, bool> Check = (L, pos) => TypeChecker.CheckType(typeof(T), L, pos);
    }
}
