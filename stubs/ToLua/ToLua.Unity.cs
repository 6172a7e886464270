// Part of the ToLua stand-in: engine value types (vectors, quaternions, colours, bounds) travel as plain Lua
// tables with fields x/y/z/w (r/g/b/a for colours, center/size for bounds).
using System;

namespace LuaInterface
{
    public static partial class ToLua
    {
        internal static bool IsUnityValueType(Type t)
        {
            return false;
        }

        static bool PushUnityValue(IntPtr L, object o)
        {
            return false;
        }
    }
}
