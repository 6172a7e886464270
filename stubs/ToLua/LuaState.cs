// Stand-in for ToLua's LuaState, over KeraLua (Lua 5.4). Holds the Lua state, the registration calls the
// wraps make (modules, classes, enums, static libs), the table of C# objects handed to Lua as userdata, the
// script loader and the thin stack calls the game uses.
// Error rule: a C# function registered here is called through a trampoline. When the wrap records an error
// (toluaL_exception / luaL_throw) or throws, the trampoline returns a private marker and the message, and a
// small Lua closure raises the error after C# has returned: no Lua error ever unwinds through managed frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using KLua = KeraLua;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static readonly Dictionary<IntPtr, KLua.Lua> threads = new Dictionary<IntPtr, KLua.Lua>();
        static LuaState mainState;

        internal readonly KLua.Lua lua;
        public readonly IntPtr L;
        // Folder scripts are read from when no LuaCodeCache is set.
        public string LuaPath = ".";

        readonly List<object> objs = new List<object> { null };
        readonly Stack<int> freeIds = new Stack<int>();
        readonly Dictionary<object, int> objIds = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<object, int> valueIds = new Dictionary<object, int>();
        readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> pushRefs = new Dictionary<Type, int>();
        readonly Dictionary<IntPtr, LuaBaseRef> liveRefs = new Dictionary<IntPtr, LuaBaseRef>();
        readonly Dictionary<(LuaFunction, LuaTable), LuaDelegate> delegates = new Dictionary<(LuaFunction, LuaTable), LuaDelegate>();
        readonly List<LuaBaseRef> delayed = new List<LuaBaseRef>();
        readonly List<KLua.LuaFunction> keep = new List<KLua.LuaFunction>();
        readonly Stack<int> modules = new Stack<int>();
        int curRef;
        int udCacheRef, mkRef, errRef, tracebackRef, staticMetaRef, indexRef, newIndexRef, getRef;
        int gcRef, toStringRef, eqRef;
        string pendingError;
        bool disposed;

        const string Prelude = @"
local rawget, rawset, getmetatable, error, tostring = rawget, rawset, getmetatable, error, tostring
local ERR = {}
local function chk(a, ...)
    if a == ERR then error((...), 2) end
    return a, ...
end
local function mk(f) return function(...) return chk(f(...)) end end
local function iindex(o, k)
    local c = getmetatable(o)
    while c do
        local v = rawget(c, k)
        if v ~= nil then return v end
        local g = rawget(c, '.get')
        local f = g and g[k]
        if f then return f(o) end
        c = rawget(c, '.base')
    end
    error('field or property ' .. tostring(k) .. ' does not exist', 2)
end
local function inewindex(o, k, v)
    local c = getmetatable(o)
    while c do
        local s = rawget(c, '.set')
        local f = s and s[k]
        if f then f(o, v) return end
        c = rawget(c, '.base')
    end
    error('field or property ' .. tostring(k) .. ' does not exist', 2)
end
local function sindex(t, k)
    local c = t
    while c do
        if c ~= t then
            local v = rawget(c, k)
            if v ~= nil then return v end
        end
        local g = rawget(c, '.get')
        local f = g and g[k]
        if f then return f(t) end
        c = rawget(c, '.base')
    end
end
local function snewindex(t, k, v)
    local c = t
    while c do
        local s = rawget(c, '.set')
        local f = s and s[k]
        if f then f(t, v) return end
        c = rawget(c, '.base')
    end
    rawset(t, k, v)
end
local function traceback(msg) return debug.traceback(tostring(msg), 2) end
local function get(t, k) return t[k] end
return ERR, mk, iindex, inewindex, { __index = sindex, __newindex = snewindex }, traceback, get, setmetatable({}, { __mode = 'v' })
";

        public LuaState()
        {
            lua = new KLua.Lua(true);
            lua.Encoding = Encoding.UTF8;
            L = lua.Handle;
            states[L] = this;
            if (mainState == null) mainState = this;

            lua.LoadString(Prelude, "=tolua");
            lua.PCall(0, 8, 0);
            udCacheRef = lua.Ref(KLua.LuaRegistry.Index);
            getRef = lua.Ref(KLua.LuaRegistry.Index);
            tracebackRef = lua.Ref(KLua.LuaRegistry.Index);
            staticMetaRef = lua.Ref(KLua.LuaRegistry.Index);
            newIndexRef = lua.Ref(KLua.LuaRegistry.Index);
            indexRef = lua.Ref(KLua.LuaRegistry.Index);
            mkRef = lua.Ref(KLua.LuaRegistry.Index);
            errRef = lua.Ref(KLua.LuaRegistry.Index);

            KLua.LuaFunction gc = Collect;
            keep.Add(gc);
            lua.PushCFunction(gc);
            gcRef = lua.Ref(KLua.LuaRegistry.Index);
            PushCSFunction(ToLua.op_ToString);
            toStringRef = lua.Ref(KLua.LuaRegistry.Index);
            PushCSFunction(OpEq);
            eqRef = lua.Ref(KLua.LuaRegistry.Index);

            // EventObject is pushed by event getters; "+" and "-" in Lua turn a function into a delegate.
            BeginClass(typeof(EventObject), null, "EventObject");
            RegFunction("__add", EventObject.OpAdd);
            RegFunction("__sub", EventObject.OpSub);
            EndClass();
            lua.SetTop(0);
        }

        public static LuaState Get() { return mainState; }

        public static LuaState Get(IntPtr L)
        {
            LuaState s;
            if (states.TryGetValue(L, out s)) return s;
            K(L);
            return states[L];
        }

        // The KeraLua object for L; L may be a coroutine thread of a state.
        internal static KLua.Lua K(IntPtr L)
        {
            LuaState s;
            if (states.TryGetValue(L, out s) && s.L == L) return s.lua;
            KLua.Lua t;
            if (threads.TryGetValue(L, out t)) return t;
            t = KLua.Lua.FromIntPtr(L);
            t.RawGetInteger(KLua.LuaRegistry.Index, (long)KLua.LuaRegistryIndex.MainThread);
            IntPtr main = t.ToThread(-1).Handle;
            t.Pop(1);
            threads[L] = t;
            states[L] = states[main];
            return t;
        }

        internal void SetPendingError(string msg) { pendingError = msg ?? "error"; }

        // Makes a Lua function for a C# one: a C function through the trampoline, wrapped by mk in Lua.
        internal void PushCSFunction(LuaCSFunction f)
        {
            if (f == null) { lua.PushNil(); return; }
            KLua.LuaFunction t = (IntPtr l) =>
            {
                pendingError = null;
                int n;
                try
                {
                    n = f(l);
                }
                catch (Exception e)
                {
                    pendingError = e.Message;
                    n = 0;
                }
                if (pendingError == null) return n;
                string msg = pendingError;
                pendingError = null;
                KLua.Lua k = K(l);
                k.RawGetInteger(KLua.LuaRegistry.Index, errRef);
                k.PushString(msg);
                return 2;
            };
            keep.Add(t);
            lua.RawGetInteger(KLua.LuaRegistry.Index, mkRef);
            lua.PushCFunction(t);
            lua.PCall(1, 1, 0);
        }

        // ---- registration ----
        void PushModule()
        {
            if (modules.Count == 0) lua.PushGlobalTable();
            else lua.RawGetInteger(KLua.LuaRegistry.Index, modules.Peek());
        }

        public void BeginModule(string name)
        {
            PushModule();
            if (name != null)
            {
                if (lua.GetField(-1, name) != KLua.LuaType.Table)
                {
                    lua.Pop(1);
                    lua.NewTable();
                    lua.PushCopy(-1);
                    lua.SetField(-3, name);
                }
                lua.Remove(-2);
            }
            modules.Push(lua.Ref(KLua.LuaRegistry.Index));
        }

        public void EndModule()
        {
            lua.Unref(KLua.LuaRegistry.Index, modules.Pop());
        }

        int ClassRef(Type t)
        {
            int r;
            if (classRefs.TryGetValue(t, out r)) return r;
            lua.NewTable();
            lua.PushString(t.Name); lua.SetField(-2, ".name");
            lua.NewTable(); lua.SetField(-2, ".get");
            lua.NewTable(); lua.SetField(-2, ".set");
            lua.RawGetInteger(KLua.LuaRegistry.Index, indexRef); lua.SetField(-2, "__index");
            lua.RawGetInteger(KLua.LuaRegistry.Index, newIndexRef); lua.SetField(-2, "__newindex");
            lua.RawGetInteger(KLua.LuaRegistry.Index, gcRef); lua.SetField(-2, "__gc");
            lua.RawGetInteger(KLua.LuaRegistry.Index, toStringRef); lua.SetField(-2, "__tostring");
            lua.RawGetInteger(KLua.LuaRegistry.Index, eqRef); lua.SetField(-2, "__eq");
            lua.RawGetInteger(KLua.LuaRegistry.Index, staticMetaRef); lua.SetMetaTable(-2);
            r = lua.Ref(KLua.LuaRegistry.Index);
            classRefs[t] = r;
            // A type met only as a base keeps its own CLR base chain, so lookups still reach registered bases.
            if (t.BaseType != null) SetBase(r, t.BaseType);
            return r;
        }

        void SetBase(int r, Type baseType)
        {
            int b = baseType == null ? 0 : ClassRef(baseType);
            lua.RawGetInteger(KLua.LuaRegistry.Index, r);
            if (b == 0) lua.PushNil(); else lua.RawGetInteger(KLua.LuaRegistry.Index, b);
            lua.SetField(-2, ".base");
            lua.Pop(1);
        }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            pushRefs.Clear();
            curRef = ClassRef(t);
            SetBase(curRef, baseType);
            if (name == null) name = LuaMisc.GetTypeName(t);
            PushModule();
            lua.RawGetInteger(KLua.LuaRegistry.Index, curRef);
            lua.PushString(name); lua.SetField(-2, ".name");
            lua.SetField(-2, name);
            lua.Pop(1);
        }

        public void EndClass() { curRef = 0; }

        public void BeginEnum(Type t) { BeginClass(t, null, t.Name); }

        public void EndEnum() { EndClass(); }

        public void BeginStaticLibs(string name)
        {
            PushModule();
            if (lua.GetField(-1, name) != KLua.LuaType.Table)
            {
                lua.Pop(1);
                lua.NewTable();
                lua.NewTable(); lua.SetField(-2, ".get");
                lua.NewTable(); lua.SetField(-2, ".set");
                lua.RawGetInteger(KLua.LuaRegistry.Index, staticMetaRef); lua.SetMetaTable(-2);
                lua.PushCopy(-1);
                lua.SetField(-3, name);
            }
            curRef = lua.Ref(KLua.LuaRegistry.Index);
            lua.Pop(1);
        }

        public void EndStaticLibs()
        {
            lua.Unref(KLua.LuaRegistry.Index, curRef);
            curRef = 0;
        }

        public void RegFunction(string name, LuaCSFunction f)
        {
            lua.RawGetInteger(KLua.LuaRegistry.Index, curRef);
            PushCSFunction(f);
            lua.SetField(-2, name);
            lua.Pop(1);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            lua.RawGetInteger(KLua.LuaRegistry.Index, curRef);
            if (get != null)
            {
                lua.GetField(-1, ".get");
                PushCSFunction(get);
                lua.SetField(-2, name);
                lua.Pop(1);
            }
            if (set != null)
            {
                lua.GetField(-1, ".set");
                PushCSFunction(set);
                lua.SetField(-2, name);
                lua.Pop(1);
            }
            lua.Pop(1);
        }

        public void RegConstant(string name, double v)
        {
            lua.RawGetInteger(KLua.LuaRegistry.Index, curRef);
            LuaDLL.lua_pushnumber(L, v);
            lua.SetField(-2, name);
            lua.Pop(1);
        }

        // ---- C# objects as userdata ----
        internal void PushObject(KLua.Lua k, object o)
        {
            if (o == null) { k.PushNil(); return; }
            Type t = o.GetType();
            Dictionary<object, int> ids = t.IsEnum ? valueIds : (t.IsValueType ? null : objIds);
            int id;
            if (ids != null && ids.TryGetValue(o, out id))
            {
                k.RawGetInteger(KLua.LuaRegistry.Index, udCacheRef);
                if (k.RawGetInteger(-1, id) != KLua.LuaType.Nil) { k.Remove(-2); return; }
                k.Pop(2);
            }
            if (freeIds.Count > 0) { id = freeIds.Pop(); objs[id] = o; }
            else { id = objs.Count; objs.Add(o); }
            IntPtr p = k.NewUserData(4);
            Marshal.WriteInt32(p, id);
            k.RawGetInteger(KLua.LuaRegistry.Index, MetaRef(t));
            k.SetMetaTable(-2);
            if (ids != null)
            {
                ids[o] = id;
                k.RawGetInteger(KLua.LuaRegistry.Index, udCacheRef);
                k.PushCopy(-2);
                k.RawSetInteger(-2, id);
                k.Pop(1);
            }
        }

        int MetaRef(Type t)
        {
            int r;
            if (pushRefs.TryGetValue(t, out r)) return r;
            for (Type b = t; b != null; b = b.BaseType)
            {
                if (classRefs.TryGetValue(b, out r)) { pushRefs[t] = r; return r; }
            }
            r = ClassRef(typeof(object));
            pushRefs[t] = r;
            return r;
        }

        internal int UserDataId(KLua.Lua k, int pos)
        {
            if (k.Type(pos) != KLua.LuaType.UserData || k.RawLen(pos) != 4) return 0;
            int id = Marshal.ReadInt32(k.ToUserData(pos));
            return id > 0 && id < objs.Count ? id : 0;
        }

        internal object GetObject(KLua.Lua k, int pos)
        {
            int id = UserDataId(k, pos);
            return id == 0 ? null : objs[id];
        }

        internal void SetObject(KLua.Lua k, int pos, object o)
        {
            int id = UserDataId(k, pos);
            if (id != 0) objs[id] = o;
        }

        int Collect(IntPtr l)
        {
            int id = UserDataId(K(l), 1);
            if (id == 0) return 0;
            object o = objs[id];
            objs[id] = null;
            freeIds.Push(id);
            if (o != null)
            {
                Dictionary<object, int> ids = o.GetType().IsEnum ? valueIds : objIds;
                int cur;
                if (ids.TryGetValue(o, out cur) && cur == id) ids.Remove(o);
            }
            return 0;
        }

        static int OpEq(IntPtr L)
        {
            object a = ToLua.ToVarObject(L, 1), b = ToLua.ToVarObject(L, 2);
            LuaDLL.lua_pushboolean(L, a == null ? b == null : a.Equals(b));
            return 1;
        }

        // ---- Lua functions and tables held from C# ----
        // One LuaFunction/LuaTable per Lua value, counted, so that the same Lua function compares equal in C#.
        internal T GetRef<T>(KLua.Lua k, int pos, int reference) where T : LuaBaseRef
        {
            IntPtr p = k.ToPointer(pos);
            LuaBaseRef r;
            if (liveRefs.TryGetValue(p, out r) && r is T && r.IsAlive)
            {
                if (reference > 0) lua.Unref(KLua.LuaRegistry.Index, reference);
                r.AddRef();
                return (T)r;
            }
            if (reference <= 0)
            {
                k.PushCopy(pos);
                reference = k.Ref(KLua.LuaRegistry.Index);
            }
            r = typeof(T) == typeof(LuaFunction) ? (LuaBaseRef)new LuaFunction(reference, this) : new LuaTable(reference, this);
            r.ptr = p;
            liveRefs[p] = r;
            return (T)r;
        }

        internal void Release(LuaBaseRef r)
        {
            if (disposed) return;
            LuaBaseRef cur;
            if (liveRefs.TryGetValue(r.ptr, out cur) && cur == r) liveRefs.Remove(r.ptr);
            lua.Unref(KLua.LuaRegistry.Index, r.reference);
        }

        public LuaFunction GetFunction(int reference)
        {
            lua.RawGetInteger(KLua.LuaRegistry.Index, reference);
            LuaFunction f = lua.IsFunction(-1) ? GetRef<LuaFunction>(lua, -1, reference) : null;
            lua.Pop(1);
            return f;
        }

        public LuaFunction GetFunction(string name)
        {
            LuaFunction f = null;
            if (PushPath(name) && lua.IsFunction(-1)) f = GetRef<LuaFunction>(lua, -1, 0);
            lua.Pop(1);
            return f;
        }

        public LuaTable GetTable(string name)
        {
            LuaTable t = null;
            if (PushPath(name) && lua.IsTable(-1)) t = GetRef<LuaTable>(lua, -1, 0);
            lua.Pop(1);
            return t;
        }

        // Pushes the global value at a dotted path ("a.b.c"); leaves exactly one value.
        bool PushPath(string name)
        {
            lua.PushGlobalTable();
            foreach (string part in name.Split('.'))
            {
                if (!lua.IsTable(-1)) { lua.Pop(1); lua.PushNil(); return false; }
                lua.PushString(part);
                lua.RawGet(-2);
                lua.Remove(-2);
            }
            return true;
        }

        public LuaDelegate GetLuaDelegate(LuaFunction func, LuaTable self = null)
        {
            LuaDelegate d;
            return delegates.TryGetValue((func, self), out d) ? d : null;
        }

        /// <summary>
        /// The map holds each LuaDelegate strongly until Collect drops the entries for refs handed
        /// to DelayDispose, unlike ToLua, which keeps weak references so unused delegates can be
        /// collected.
        /// </summary>
        public void AddLuaDelegate(LuaDelegate target, LuaFunction func, LuaTable self = null)
        {
            delegates[(func, self)] = target;
        }

        public void DelayDispose(LuaBaseRef r)
        {
            if (r != null) delayed.Add(r);
        }

        // Releases what was handed to DelayDispose and runs the collector.
        public void Collect()
        {
            foreach (LuaBaseRef r in delayed)
            {
                foreach (var kv in new List<KeyValuePair<(LuaFunction, LuaTable), LuaDelegate>>(delegates))
                    if (kv.Key.Item1 == r || kv.Key.Item2 == r) delegates.Remove(kv.Key);
                r.Dispose();
            }
            delayed.Clear();
        }

        /// <summary>
        /// Returns nothing, unlike ToLua, where LuaGC returns the result of lua_gc, so LUA_GCCOUNT
        /// gives no count here.
        /// </summary>
        public void LuaGC(LuaGCOptions what, int data = 0)
        {
            if (what == LuaGCOptions.LUA_GCCOLLECT) Collect();
            lua.GarbageCollector((KLua.LuaGC)(int)what, data);
        }

        // ---- running scripts ----
        byte[] ReadScript(string name)
        {
            if (LuaCodeCache.Single != null)
            {
                byte[] b = LuaCodeCache.Single.GetCodeBytes(name);
                if (b != null) return b;
            }
            string path = Path.Combine(LuaPath, name.EndsWith(".lua") ? name : name.Replace('.', '/') + ".lua");
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        object[] Run(byte[] code, string chunkName)
        {
            int oldTop = lua.GetTop();
            lua.RawGetInteger(KLua.LuaRegistry.Index, tracebackRef);
            if (lua.LoadBuffer(code, "@" + chunkName) != KLua.LuaStatus.OK)
            {
                string err = lua.ToString(-1);
                lua.SetTop(oldTop);
                throw new LuaException(err);
            }
            if (lua.PCall(0, -1, oldTop + 1) != KLua.LuaStatus.OK)
            {
                string err = lua.ToString(-1);
                lua.SetTop(oldTop);
                throw new LuaException(err);
            }
            int n = lua.GetTop() - oldTop - 1;
            object[] result = new object[n];
            for (int i = 0; i < n; i++) result[i] = ToLua.ToVarObject(L, oldTop + 2 + i);
            lua.SetTop(oldTop);
            return result;
        }

        public object[] DoFile(string fileName)
        {
            byte[] code = ReadScript(fileName);
            if (code == null) throw new LuaException(string.Format("cannot open {0}", fileName));
            return Run(code, fileName);
        }

        public T DoFile<T>(string fileName)
        {
            object[] r = DoFile(fileName);
            if (typeof(T) == typeof(object[])) return (T)(object)r;
            return r.Length > 0 ? (T)r[0] : default(T);
        }

        public object[] DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            return Run(Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        public T DoString<T>(string chunk, string chunkName = "LuaState.DoString")
        {
            object[] r = DoString(chunk, chunkName);
            if (typeof(T) == typeof(object[])) return (T)(object)r;
            return r.Length > 0 ? (T)r[0] : default(T);
        }

        // require: scripts come through the same loader as DoFile.
        internal int Searcher(IntPtr l)
        {
            string name = ToLua.ToString(l, 1);
            byte[] code = ReadScript(name);
            KLua.Lua k = K(l);
            if (code == null)
            {
                k.PushString("\n\tno file '" + name + "' in the script cache or " + LuaPath);
                return 1;
            }
            if (k.LoadBuffer(code, "@" + name) != KLua.LuaStatus.OK) return 1;
            k.PushString(name);
            return 2;
        }

        internal void AddSearcher()
        {
            KLua.LuaFunction s = Searcher;
            keep.Add(s);
            lua.GetGlobal("package");
            lua.GetField(-1, "searchers");
            lua.PushCFunction(s);
            // Overwrites slot 2 of package.searchers, Lua's own file searcher over package.path.
            // ToLua instead inserts its loader at slot 2 and moves the others up, so require here
            // never falls back to package.path.
            lua.RawSetInteger(-2, 2);
            lua.Pop(2);
        }

        // ---- stack calls used by the game ----
        public void PushVariant(object o) { ToLua.Push(L, o); }
        public int LuaGetTop() { return lua.GetTop(); }
        public void LuaSetTop(int n) { lua.SetTop(n); }
        public void LuaPop(int n) { lua.Pop(n); }
        public void LuaInsert(int i) { lua.Insert(i); }
        public void LuaRemove(int i) { lua.Remove(i); }
        public int LuaPCall(int nargs, int nresults, int errfunc) { return (int)lua.PCall(nargs, nresults, errfunc); }
        public void ToLuaPushTraceback() { lua.RawGetInteger(KLua.LuaRegistry.Index, tracebackRef); }
        public void LuaRawGetI(int tableIndex, int n) { lua.RawGetInteger(tableIndex, n); }

        // t[key] with metamethods, run protected; a failing lookup gives nil.
        public void LuaGetField(int idx, string key)
        {
            int abs = lua.AbsIndex(idx);
            lua.RawGetInteger(KLua.LuaRegistry.Index, getRef);
            lua.PushCopy(abs);
            lua.PushString(key);
            if (lua.PCall(2, 1, 0) != KLua.LuaStatus.OK) { lua.Pop(1); lua.PushNil(); }
        }

        public int LuaRef(int t) { return lua.Ref((KLua.LuaRegistry)t); }
        public void LuaUnRef(int reference) { if (!disposed) lua.Unref(KLua.LuaRegistry.Index, reference); }
        public bool lua_isfunction(int idx) { return lua.IsFunction(idx); }
        public string LuaToString(int idx) { return lua.ToString(idx, false); }
        public void LuaPushNil() { lua.PushNil(); }
        public void LuaPushInteger(long n) { lua.PushInteger(n); }
        public void LuaPushNumber(double n) { LuaDLL.lua_pushnumber(L, n); }
        public void LuaPushBoolean(bool b) { lua.PushBoolean(b); }
        public void LuaPushString(string s) { LuaDLL.lua_pushstring(L, s); }
        public void LuaPushLightUserData(IntPtr p) { lua.PushLightUserData(p); }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            lua.Close();
            states.Remove(L);
            foreach (var kv in new List<KeyValuePair<IntPtr, LuaState>>(states))
                if (kv.Value == this) { states.Remove(kv.Key); threads.Remove(kv.Key); }
            if (mainState == this) mainState = null;
        }
    }
}
