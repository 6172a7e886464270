// Stand-in for ToLua's LuaTable: a Lua table held from C#, read and written raw by index or key.
using System;
using KLua = KeraLua;

namespace LuaInterface
{
    public class LuaTable : LuaBaseRef
    {
        public LuaTable(int reference, LuaState state) : base(reference, state) { }

        KLua.Lua K { get { return luaState.lua; } }

        public int Length
        {
            get
            {
                if (!IsAlive) return 0;
                PushRef(K);
                int n = (int)K.RawLen(-1);
                K.Pop(1);
                return n;
            }
        }

        public object this[int i]
        {
            get
            {
                if (!IsAlive) return null;
                PushRef(K);
                K.RawGetInteger(-1, i);
                object o = ToLua.ToVarObject(luaState.L, -1);
                K.Pop(2);
                return o;
            }
            set
            {
                if (!IsAlive) throw new LuaException("the table was disposed");
                PushRef(K);
                ToLua.Push(luaState.L, value);
                K.RawSetInteger(-2, i);
                K.Pop(1);
            }
        }

        public object this[string key]
        {
            get
            {
                if (!IsAlive) return null;
                PushRef(K);
                K.PushString(key);
                K.RawGet(-2);
                object o = ToLua.ToVarObject(luaState.L, -1);
                K.Pop(2);
                return o;
            }
            set
            {
                if (!IsAlive) throw new LuaException("the table was disposed");
                PushRef(K);
                K.PushString(key);
                ToLua.Push(luaState.L, value);
                K.RawSet(-3);
                K.Pop(1);
            }
        }

        public LuaDictTable ToDictTable()
        {
            LuaDictTable d = new LuaDictTable();
            if (!IsAlive) return d;
            PushRef(K);
            K.PushNil();
            while (K.Next(-2))
            {
                object key = ToLua.ToVarObject(luaState.L, -2);
                if (key != null) d.dict[key] = ToLua.ToVarObject(luaState.L, -1);
                K.Pop(1);
            }
            K.Pop(1);
            return d;
        }
    }
}
