// Stand-in for ToLua's TypeChecker: tells whether the Lua value at a stack slot can be taken as a C# type,
// so overloaded wraps pick the right method.
using System;
using KLua = KeraLua;

namespace LuaInterface
{
    public static class TypeChecker
    {
        internal static bool CheckType(Type t, IntPtr L, int pos)
        {
            KLua.Lua k = LuaState.K(L);
            if (t == typeof(object)) return true;
            Type nullable = Nullable.GetUnderlyingType(t);
            switch (k.Type(pos))
            {
                case KLua.LuaType.Nil:
                case KLua.LuaType.None:
                    return !t.IsValueType || nullable != null;
                case KLua.LuaType.Number:
                    t = nullable ?? t;
                    return t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr) && t != typeof(UIntPtr);
                case KLua.LuaType.String:
                    return t == typeof(string) || t == typeof(byte[]) || t == typeof(char[]);
                case KLua.LuaType.Boolean:
                    return (nullable ?? t) == typeof(bool);
                case KLua.LuaType.Function:
                    return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
                case KLua.LuaType.Table:
                    // Any table passes for any array or engine value type here, whatever its
                    // fields. ToLua tells, say, a Vector3 table from a Quaternion one, so overload
                    // choice can differ.
                    return t == typeof(LuaTable) || t.IsArray || ToLua.IsUnityValueType(t);
                case KLua.LuaType.LightUserData:
                    return t == typeof(IntPtr);
                case KLua.LuaType.UserData:
                    object o = ToLua.ToObject(L, pos);
                    return o != null && (nullable ?? t).IsInstanceOfType(o);
            }
            return false;
        }

        public static bool CheckDelegateType(Type t, IntPtr L, int pos)
        {
            KLua.LuaType lt = LuaState.K(L).Type(pos);
            if (lt == KLua.LuaType.Nil || lt == KLua.LuaType.None || lt == KLua.LuaType.Function) return true;
            object o = ToLua.ToObject(L, pos);
            return o != null && t.IsInstanceOfType(o);
        }

        public static bool CheckEnumType(Type t, IntPtr L, int pos)
        {
            object o = ToLua.ToObject(L, pos);
            return o != null && o.GetType() == t;
        }

        public static bool CheckTypes<T1>(IntPtr L, int pos)
        {
            return TypeTraits<T1>.Check(L, pos);
        }

        public static bool CheckTypes<T1, T2>(IntPtr L, int pos)
        {
            return TypeTraits<T1>.Check(L, pos) && TypeTraits<T2>.Check(L, pos + 1);
        }

        public static bool CheckTypes<T1, T2, T3>(IntPtr L, int pos)
        {
            return TypeTraits<T1>.Check(L, pos) && TypeTraits<T2>.Check(L, pos + 1) && TypeTraits<T3>.Check(L, pos + 2);
        }

        public static bool CheckTypes<T1, T2, T3, T4>(IntPtr L, int pos)
        {
            return TypeTraits<T1>.Check(L, pos) && TypeTraits<T2>.Check(L, pos + 1) && TypeTraits<T3>.Check(L, pos + 2) && TypeTraits<T4>.Check(L, pos + 3);
        }

        public static bool CheckParamsType<T>(IntPtr L, int pos, int count)
        {
            for (int i = 0; i < count; i++)
                if (!TypeTraits<T>.Check(L, pos + i)) return false;
            return true;
        }
    }
}
