// Stand-in for ToLua's EventObject: what an event getter pushes, so that "obj.evt = obj.evt + f" (or "- f") in
// Lua hands the setter a delegate and whether to add or remove it.
using System;

namespace LuaInterface
{
    public class EventObject
    {
        public EventOp op = EventOp.None;
        public Delegate func;
        public Type type;

        public EventObject(Type t)
        {
            type = t;
        }

        static int Op(IntPtr L, EventOp op)
        {
            EventObject ev = (EventObject)ToLua.CheckObject(L, 1, typeof(EventObject));
            EventObject r = new EventObject(ev.type);
            r.op = op;
            LuaFunction f = ToLua.ToLuaFunction(L, 2);
            r.func = f != null ? DelegateTraitsCreate(ev.type, f) : (Delegate)ToLua.CheckObject(L, 2, ev.type);
            ToLua.Push(L, r);
            return 1;
        }

        static Delegate DelegateTraitsCreate(Type t, LuaFunction f)
        {
            return GameLinks.CreateDelegate(t, f, null, false);
        }

        internal static int OpAdd(IntPtr L) { return Op(L, EventOp.Add); }
        internal static int OpSub(IntPtr L) { return Op(L, EventOp.Sub); }
    }
}
