// Stand-in for ToLua's LuaBaseRef: a counted hold on a Lua value kept in the registry (base of LuaFunction
// and LuaTable). The registry slot is released when the last holder disposes it.
using System;
using KLua = KeraLua;

namespace LuaInterface
{
    public abstract class LuaBaseRef : IDisposable
    {
        public int reference;
        protected LuaState luaState;
        internal IntPtr ptr;
        int count = 1;

        protected LuaBaseRef(int reference, LuaState state)
        {
            this.reference = reference;
            luaState = state;
        }

        public LuaState GetLuaState() { return luaState; }

        public bool IsAlive { get { return reference > 0; } }

        public void AddRef() { ++count; }

        public virtual void Dispose()
        {
            if (--count > 0 || reference <= 0) return;
            luaState.Release(this);
            reference = 0;
        }

        internal void PushRef(KLua.Lua k)
        {
            if (reference > 0) k.RawGetInteger(KLua.LuaRegistry.Index, reference);
            else k.PushNil();
        }
    }
}
