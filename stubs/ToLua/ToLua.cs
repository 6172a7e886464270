// Stand-in for ToLua's ToLua class: the Check*/To*/Push* helpers the wraps use to move values between the
// Lua stack and C#. Objects travel as userdata handles (LuaState.PushObject); numbers, strings and booleans as
// Lua values. A Check* that fails throws LuaException, which the wrap's catch records (never raised here).
using System;
using System.Collections;
using System.Collections.Generic;
using KLua = KeraLua;

namespace LuaInterface
{
    public static partial class ToLua
    {
        static LuaException TypeError(IntPtr L, int pos, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", pos, expected, LuaTypeName(L, pos)));
        }

        static string LuaTypeName(IntPtr L, int pos)
        {
            KLua.Lua k = LuaState.K(L);
            object o = LuaState.Get(L).GetObject(k, pos);
            return o != null ? LuaMisc.GetTypeName(o.GetType()) : k.TypeName(pos);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o != null ? o.ToString() : "null");
            return 1;
        }

        public static void CheckArgsCount(IntPtr L, int n)
        {
            int c = LuaDLL.lua_gettop(L);
            if (c != n) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", c));
        }

        // ---- reading ----
        public static object ToObject(IntPtr L, int pos)
        {
            return LuaState.Get(L).GetObject(LuaState.K(L), pos);
        }

        public static object ToVarObject(IntPtr L, int pos)
        {
            KLua.Lua k = LuaState.K(L);
            switch (k.Type(pos))
            {
                case KLua.LuaType.Number: return k.ToNumber(pos);
                case KLua.LuaType.String: return k.ToString(pos, false);
                case KLua.LuaType.Boolean: return k.ToBoolean(pos);
                // A table always comes back as a LuaTable here, even one whose metatable is the
                // Vector3 class table. ToLua's own ToVarObject turns such tables back into the
                // engine value.
                case KLua.LuaType.Table: return ToLuaTable(L, pos);
                case KLua.LuaType.Function: return ToLuaFunction(L, pos);
                case KLua.LuaType.LightUserData: return k.ToUserData(pos);
                case KLua.LuaType.UserData: return ToObject(L, pos);
                default: return null;
            }
        }

        public static object CheckObject(IntPtr L, int pos, Type t)
        {
            KLua.Lua k = LuaState.K(L);
            KLua.LuaType lt = k.Type(pos);
            if (lt == KLua.LuaType.Nil || lt == KLua.LuaType.None)
            {
                if (t.IsValueType) throw TypeError(L, pos, LuaMisc.GetTypeName(t));
                return null;
            }
            if (t.IsEnum && lt == KLua.LuaType.Number) return Enum.ToObject(t, (long)k.ToNumber(pos));
            if (lt == KLua.LuaType.Table && IsUnityValueType(t)) return ToUnityValue(L, pos, t);
            object o = lt == KLua.LuaType.UserData ? ToObject(L, pos) : ToVarObject(L, pos);
            if (o != null && t.IsInstanceOfType(o)) return o;
            throw TypeError(L, pos, LuaMisc.GetTypeName(t));
        }

        public static object CheckObject<T>(IntPtr L, int pos)
        {
            return CheckObject(L, pos, typeof(T));
        }

        public static string CheckString(IntPtr L, int pos)
        {
            KLua.Lua k = LuaState.K(L);
            switch (k.Type(pos))
            {
                case KLua.LuaType.Nil: case KLua.LuaType.None: return null;
                case KLua.LuaType.String: return k.ToString(pos, false);
                case KLua.LuaType.Number: return k.IsInteger(pos) ? k.ToInteger(pos).ToString() : k.ToNumber(pos).ToString(System.Globalization.CultureInfo.InvariantCulture);
                default: throw TypeError(L, pos, "string");
            }
        }

        public static string ToString(IntPtr L, int pos)
        {
            KLua.Lua k = LuaState.K(L);
            return k.Type(pos) == KLua.LuaType.String ? k.ToString(pos, false) : null;
        }

        public static IntPtr CheckIntPtr(IntPtr L, int pos)
        {
            KLua.Lua k = LuaState.K(L);
            KLua.LuaType lt = k.Type(pos);
            if (lt == KLua.LuaType.LightUserData) return k.ToUserData(pos);
            if (lt == KLua.LuaType.Nil) return IntPtr.Zero;
            object o = ToObject(L, pos);
            if (o is IntPtr) return (IntPtr)o;
            throw TypeError(L, pos, "IntPtr");
        }

        public static Type CheckMonoType(IntPtr L, int pos)
        {
            return (Type)CheckObject(L, pos, typeof(Type));
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int pos)
        {
            KLua.Lua k = LuaState.K(L);
            return k.Type(pos) == KLua.LuaType.Function ? LuaState.Get(L).GetRef<LuaFunction>(k, pos, 0) : null;
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int pos)
        {
            KLua.LuaType lt = LuaState.K(L).Type(pos);
            if (lt == KLua.LuaType.Nil || lt == KLua.LuaType.None) return null;
            if (lt != KLua.LuaType.Function) throw TypeError(L, pos, "function");
            return ToLuaFunction(L, pos);
        }

        public static LuaTable ToLuaTable(IntPtr L, int pos)
        {
            KLua.Lua k = LuaState.K(L);
            return k.Type(pos) == KLua.LuaType.Table ? LuaState.Get(L).GetRef<LuaTable>(k, pos, 0) : null;
        }

        public static LuaTable CheckLuaTable(IntPtr L, int pos)
        {
            KLua.LuaType lt = LuaState.K(L).Type(pos);
            if (lt == KLua.LuaType.Nil || lt == KLua.LuaType.None) return null;
            if (lt != KLua.LuaType.Table) throw TypeError(L, pos, "table");
            return ToLuaTable(L, pos);
        }

        // A delegate argument: a delegate userdata as it is, or a Lua function made into a delegate of T.
        public static Delegate CheckDelegate<T>(IntPtr L, int pos)
        {
            KLua.LuaType lt = LuaState.K(L).Type(pos);
            if (lt == KLua.LuaType.Nil || lt == KLua.LuaType.None) return null;
            if (lt == KLua.LuaType.Function) return DelegateTraits<T>.Create(ToLuaFunction(L, pos));
            object o = ToObject(L, pos);
            if (o is T) return (Delegate)o;
            throw TypeError(L, pos, LuaMisc.GetTypeName(typeof(T)));
        }

        public static byte[] CheckByteBuffer(IntPtr L, int pos)
        {
            KLua.Lua k = LuaState.K(L);
            switch (k.Type(pos))
            {
                case KLua.LuaType.Nil: case KLua.LuaType.None: return null;
                case KLua.LuaType.String: return k.ToBuffer(pos, false);
                case KLua.LuaType.Table: return CheckNumberArray<byte>(L, pos);
            }
            object o = ToObject(L, pos);
            if (o is byte[]) return (byte[])o;
            throw TypeError(L, pos, "byte[]");
        }

        public static char[] CheckCharBuffer(IntPtr L, int pos)
        {
            KLua.Lua k = LuaState.K(L);
            if (k.Type(pos) == KLua.LuaType.String) return k.ToString(pos, false).ToCharArray();
            if (k.Type(pos) == KLua.LuaType.Table) return CheckNumberArray<char>(L, pos);
            object o = ToObject(L, pos);
            if (o == null && k.IsNil(pos)) return null;
            if (o is char[]) return (char[])o;
            throw TypeError(L, pos, "char[]");
        }

        // Arrays come either as a C# array userdata or as a Lua sequence.
        static T[] CheckArray<T>(IntPtr L, int pos, Func<int, T> read, string name)
        {
            KLua.Lua k = LuaState.K(L);
            KLua.LuaType lt = k.Type(pos);
            if (lt == KLua.LuaType.Nil || lt == KLua.LuaType.None) return null;
            if (lt == KLua.LuaType.Table)
            {
                int n = (int)k.RawLen(pos);
                T[] a = new T[n];
                for (int i = 0; i < n; i++)
                {
                    k.RawGetInteger(pos, i + 1);
                    try { a[i] = read(-1); }
                    finally { k.Pop(1); }
                }
                return a;
            }
            object o = ToObject(L, pos);
            if (o is T[]) return (T[])o;
            throw TypeError(L, pos, name);
        }

        public static T[] CheckNumberArray<T>(IntPtr L, int pos)
        {
            return CheckArray<T>(L, pos, i => (T)Convert.ChangeType(LuaDLL.luaL_checknumber(L, i), typeof(T)), typeof(T).Name + "[]");
        }

        public static object[] CheckObjectArray(IntPtr L, int pos)
        {
            return CheckArray<object>(L, pos, i => ToVarObject(L, i), "object[]");
        }

        public static T[] CheckObjectArray<T>(IntPtr L, int pos)
        {
            return CheckArray<T>(L, pos, i => (T)CheckObject(L, i, typeof(T)), typeof(T).Name + "[]");
        }

        public static string[] CheckStringArray(IntPtr L, int pos)
        {
            return CheckArray<string>(L, pos, i => CheckString(L, i), "string[]");
        }

        public static T[] CheckStructArray<T>(IntPtr L, int pos) where T : struct
        {
            return CheckArray<T>(L, pos, i => StackTraits<T>.Check(L, i), typeof(T).Name + "[]");
        }

        public static object[] ToParamsObject(IntPtr L, int pos, int count)
        {
            if (count <= 0) return new object[0];
            object[] a = new object[count];
            for (int i = 0; i < count; i++) a[i] = ToVarObject(L, pos + i);
            return a;
        }

        public static object[] ToObjectArray(IntPtr L, int pos)
        {
            return CheckObjectArray(L, pos);
        }

        public static string[] ToStringArray(IntPtr L, int pos)
        {
            return CheckStringArray(L, pos);
        }

        // ---- pushing ----
        public static void Push(IntPtr L, object o)
        {
            KLua.Lua k = LuaState.K(L);
            if (o == null) { k.PushNil(); return; }
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.Boolean: k.PushBoolean((bool)o); return;
                case TypeCode.String: k.PushString((string)o); return;
                case TypeCode.Char: k.PushInteger((char)o); return;
                case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64:
                    if (!o.GetType().IsEnum) { k.PushInteger(Convert.ToInt64(o)); return; }
                    break;
                case TypeCode.UInt64:
                    if (!o.GetType().IsEnum) { LuaDLL.lua_pushnumber(L, (ulong)o); return; }
                    break;
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    LuaDLL.lua_pushnumber(L, Convert.ToDouble(o)); return;
            }
            if (o is LuaBaseRef) { ((LuaBaseRef)o).PushRef(k); return; }
            if (o is IntPtr) { k.PushLightUserData((IntPtr)o); return; }
            if (PushUnityValue(L, o)) return;
            LuaState.Get(L).PushObject(k, o);
        }

        public static void PushObject(IntPtr L, object o)
        {
            LuaState.Get(L).PushObject(LuaState.K(L), o);
        }

        public static void PushSealed<T>(IntPtr L, T o)
        {
            LuaState.Get(L).PushObject(LuaState.K(L), o);
        }

        public static void PushValue<T>(IntPtr L, T o) where T : struct
        {
            Push(L, (object)o);
        }

        // A struct changed by a setter goes back into the userdata it came from.
        public static void SetBack<T>(IntPtr L, int pos, T o) where T : struct
        {
            LuaState.Get(L).SetObject(LuaState.K(L), pos, o);
        }
    }
}
