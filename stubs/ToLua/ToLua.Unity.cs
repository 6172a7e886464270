// Part of the ToLua stand-in: engine value types (vectors, quaternions, colours, bounds) travel as Lua tables
// with fields x/y/z/w (r/g/b/a for colours, center/size for bounds). When the scripts define a global class
// table of the same name (Vector3, Color...), it becomes the metatable of the pushed table.
using System;
using UnityEngine;
using KLua = KeraLua;

namespace LuaInterface
{
    public static partial class ToLua
    {
        internal static bool IsUnityValueType(Type t)
        {
            return t == typeof(Vector3) || t == typeof(Vector2) || t == typeof(Vector4) || t == typeof(Quaternion)
                || t == typeof(Color) || t == typeof(Bounds);
        }

        static bool PushUnityValue(IntPtr L, object o)
        {
            if (o is Vector3) Push(L, (Vector3)o);
            else if (o is Vector2) Push(L, (Vector2)o);
            else if (o is Vector4) { Vector4 v = (Vector4)o; PushFields(L, "Vector4", "x", v.x, "y", v.y, "z", v.z, "w", v.w); }
            else if (o is Quaternion) { Quaternion q = (Quaternion)o; PushFields(L, "Quaternion", "x", q.x, "y", q.y, "z", q.z, "w", q.w); }
            else if (o is Color) Push(L, (Color)o);
            else if (o is Bounds) Push(L, (Bounds)o);
            else return false;
            return true;
        }

        static object ToUnityValue(IntPtr L, int pos, Type t)
        {
            if (t == typeof(Vector3)) return ToVector3(L, pos);
            if (t == typeof(Vector2)) return ToVector2(L, pos);
            if (t == typeof(Vector4)) return new Vector4(Field(L, pos, "x"), Field(L, pos, "y"), Field(L, pos, "z"), Field(L, pos, "w"));
            if (t == typeof(Quaternion)) return ToQuaternion(L, pos);
            if (t == typeof(Color)) return ToColor(L, pos);
            return ToBounds(L, pos);
        }

        static void PushFields(IntPtr L, string cls, params object[] kv)
        {
            KLua.Lua k = LuaState.K(L);
            k.CreateTable(0, kv.Length / 2);
            for (int i = 0; i < kv.Length; i += 2)
            {
                LuaDLL.lua_pushnumber(L, (float)kv[i + 1]);
                k.SetField(-2, (string)kv[i]);
            }
            k.PushGlobalTable();
            k.PushString(cls);
            k.RawGet(-2);
            k.Remove(-2);
            if (k.IsTable(-1)) k.SetMetaTable(-2);
            else k.Pop(1);
        }

        static float Field(IntPtr L, int pos, string name)
        {
            KLua.Lua k = LuaState.K(L);
            k.PushString(name);
            k.RawGet(pos < 0 ? pos - 1 : pos);
            float f = (float)k.ToNumber(-1);
            k.Pop(1);
            return f;
        }

        public static void Push(IntPtr L, Vector3 v) { PushFields(L, "Vector3", "x", v.x, "y", v.y, "z", v.z); }
        public static void Push(IntPtr L, Vector2 v) { PushFields(L, "Vector2", "x", v.x, "y", v.y); }
        public static void Push(IntPtr L, Color v) { PushFields(L, "Color", "r", v.r, "g", v.g, "b", v.b, "a", v.a); }

        /// <summary>
        /// Only the inner center and size tables can get a class metatable, and the Bounds table
        /// itself stays a bare table in this stub, whereas ToLua builds a Bounds by calling the
        /// scripts' Bounds constructor with the two vectors.
        /// </summary>
        public static void Push(IntPtr L, Bounds b)
        {
            KLua.Lua k = LuaState.K(L);
            k.CreateTable(0, 2);
            Push(L, b.center);
            k.SetField(-2, "center");
            Push(L, b.size);
            k.SetField(-2, "size");
        }

        static void CheckTable(IntPtr L, int pos, string name)
        {
            if (LuaState.K(L).Type(pos) != KLua.LuaType.Table) throw TypeError(L, pos, name);
        }

        public static Vector3 ToVector3(IntPtr L, int pos)
        {
            CheckTable(L, pos, "Vector3");
            return new Vector3(Field(L, pos, "x"), Field(L, pos, "y"), Field(L, pos, "z"));
        }

        public static Vector2 ToVector2(IntPtr L, int pos)
        {
            CheckTable(L, pos, "Vector2");
            return new Vector2(Field(L, pos, "x"), Field(L, pos, "y"));
        }

        public static Quaternion ToQuaternion(IntPtr L, int pos)
        {
            CheckTable(L, pos, "Quaternion");
            return new Quaternion(Field(L, pos, "x"), Field(L, pos, "y"), Field(L, pos, "z"), Field(L, pos, "w"));
        }

        public static Color ToColor(IntPtr L, int pos)
        {
            CheckTable(L, pos, "Color");
            KLua.Lua k = LuaState.K(L);
            k.PushString("a");
            k.RawGet(pos < 0 ? pos - 1 : pos);
            bool hasAlpha = !k.IsNil(-1);
            k.Pop(1);
            return new Color(Field(L, pos, "r"), Field(L, pos, "g"), Field(L, pos, "b"), hasAlpha ? Field(L, pos, "a") : 1f);
        }

        public static Bounds ToBounds(IntPtr L, int pos)
        {
            CheckTable(L, pos, "Bounds");
            KLua.Lua k = LuaState.K(L);
            int abs = k.AbsIndex(pos);
            k.PushString("center");
            k.RawGet(abs);
            Vector3 c = ToVector3(L, -1);
            k.PushString("size");
            k.RawGet(abs);
            Vector3 s = ToVector3(L, -1);
            k.Pop(2);
            return new Bounds(c, s);
        }
    }
}
