// Stand-in for ToLua's LuaFunction: calls a Lua function from C#. The protocol is BeginPCall, Push..., PCall,
// read results (CheckNumber/CheckBoolean), EndPCall. A Lua error in PCall becomes a LuaException with the
// traceback, after the stack is put back.
using System;
using System.Collections.Generic;
using KLua = KeraLua;

namespace LuaInterface
{
    public class LuaFunction : LuaBaseRef
    {
        // One frame per call in progress (calls may nest): stack top before the call, then the result cursor.
        readonly Stack<int[]> frames = new Stack<int[]>();

        public LuaFunction(int reference, LuaState state) : base(reference, state) { }

        KLua.Lua K { get { return luaState.lua; } }
        IntPtr L { get { return luaState.L; } }

        public void BeginPCall()
        {
            int oldTop = K.GetTop();
            luaState.ToLuaPushTraceback();
            PushRef(K);
            frames.Push(new int[] { oldTop, 0 });
        }

        public void PCall()
        {
            int[] f = frames.Peek();
            int nargs = K.GetTop() - f[0] - 2;
            if (K.PCall(nargs, -1, f[0] + 1) != KLua.LuaStatus.OK)
            {
                string err = K.ToString(-1, false);
                K.SetTop(f[0]);
                frames.Pop();
                throw new LuaException(err);
            }
            f[1] = f[0] + 2;
        }

        public void EndPCall()
        {
            if (frames.Count == 0) return;
            K.SetTop(frames.Pop()[0]);
        }

        public void Call()
        {
            BeginPCall();
            PCall();
            EndPCall();
        }

        // Calls with the given arguments (between BeginPCall and EndPCall) and gives back every result.
        public object LazyCall(object[] args)
        {
            if (args != null) foreach (object a in args) Push(a);
            PCall();
            int[] f = frames.Peek();
            int n = K.GetTop() - f[1] + 1;
            object[] r = new object[n];
            for (int i = 0; i < n; i++) r[i] = ToLua.ToVarObject(L, f[1] + i);
            return r;
        }

        public object[] Invoke(params object[] args)
        {
            BeginPCall();
            object[] r = (object[])LazyCall(args);
            EndPCall();
            return r;
        }

        public void Push(object o) { ToLua.Push(L, o); }
        public void PushObject(object o) { ToLua.PushObject(L, o); }
        public void PushSealed<T>(T o) { ToLua.PushSealed(L, o); }
        public void PushValue<T>(T o) where T : struct { ToLua.PushValue(L, o); }

        int NextResult()
        {
            int[] f = frames.Peek();
            return f[1]++;
        }

        public double CheckNumber() { return LuaDLL.luaL_checknumber(L, NextResult()); }
        public bool CheckBoolean() { return LuaDLL.luaL_checkboolean(L, NextResult()); }
        public string CheckString() { return ToLua.CheckString(L, NextResult()); }
        public object CheckObject(Type t) { return ToLua.CheckObject(L, NextResult(), t); }
        public object CheckVariant() { return ToLua.ToVarObject(L, NextResult()); }
    }
}
