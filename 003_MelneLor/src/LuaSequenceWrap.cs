/*
 * Exposes LuaSequence to Lua through ToLua. Register builds the class table, binding each method
 * name to a static callback and the m_sequece field to a getter and setter. The method callbacks
 * share one pattern. They check the argument count, read self from slot 1 and the other arguments
 * from later slots, then call the C# method. Each one pushes the returned wrapper so Lua can chain
 * calls, and returns the count of pushed values. Exceptions are caught and reported to Lua as
 * errors, so they do not cross the native boundary.
 */
using System;
using LuaInterface;
using DG.Tweening;

public class LuaSequenceWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(LuaSequence), typeof(System.Object), null);
        L.RegFunction("Prepend", Prepend);
        L.RegFunction("PrependInterval", PrependInterval);
        L.RegFunction("Insert", Insert);
        L.RegFunction("Join", Join);
        L.RegFunction("Append", Append);
        L.RegFunction("AppendInterval", AppendInterval);
        L.RegFunction("OnKill", OnKill);
        L.RegFunction("OnComplete", OnComplete);
        L.RegFunction("Kill", Kill);
        L.RegFunction("PrependCallback", PrependCallback);
        L.RegFunction("InsertCallback", InsertCallback);
        L.RegFunction("AppendCallback", AppendCallback);
        // New maps to the zero-argument constructor, called from Lua as LuaSequence.New().
        L.RegFunction("New", _CreateLuaSequence);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // Registered as a variable, so plain indexing in Lua reads or writes the field through
        // get_m_sequece and set_m_sequece.
        L.RegVar("m_sequece", get_m_sequece, set_m_sequece);
        L.EndClass();
    }

    /// <summary>
    /// The attribute marks the method as a native callback, which AOT builds such as IL2CPP need
    /// before the Lua runtime can call a static C# method.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateLuaSequence(IntPtr L)
    {
        try
        {
            // The stack holds only this call's arguments, so gettop is the argument count.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                LuaSequence obj = new LuaSequence();
                ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaSequence.New");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Prepend(IntPtr L)
    {
        try
        {
            // The count includes self, so seq:Prepend(other) passes two values.
            ToLua.CheckArgsCount(L, 2);
            LuaSequence self = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 1);
            LuaSequence t = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 2);
            LuaSequence o = self.Prepend(t);
            // The pushed wrapper is self, which lets Lua write seq:Prepend(a):AppendInterval(1).
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PrependInterval(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            LuaSequence self = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 1);
            // The Lua number arrives as a double and is narrowed to float seconds.
            float interval = (float)LuaDLL.luaL_checknumber(L, 2);
            LuaSequence o = self.PrependInterval(interval);
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Insert(IntPtr L)
    {
        try
        {
            // Three values: self, the time position and the sequence to insert, as in
            // seq:Insert(0.5, other).
            ToLua.CheckArgsCount(L, 3);
            LuaSequence self = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 1);
            float atPosition = (float)LuaDLL.luaL_checknumber(L, 2);
            LuaSequence t = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 3);
            LuaSequence o = self.Insert(atPosition, t);
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Join(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            LuaSequence self = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 1);
            LuaSequence t = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 2);
            LuaSequence o = self.Join(t);
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Append(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            LuaSequence self = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 1);
            LuaSequence t = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 2);
            LuaSequence o = self.Append(t);
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AppendInterval(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            LuaSequence self = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 1);
            float interval = (float)LuaDLL.luaL_checknumber(L, 2);
            LuaSequence o = self.AppendInterval(interval);
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnKill(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            LuaSequence self = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 1);
            // Slot 2 is taken as any Lua value without a type check and becomes the context object
            // for the callback. CheckLuaFunction requires slot 3 to be a function.
            object obj = ToLua.ToVarObject(L, 2);
            LuaFunction luaFun = ToLua.CheckLuaFunction(L, 3);
            LuaSequence o = self.OnKill(obj, luaFun);
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnComplete(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            LuaSequence self = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 1);
            object obj = ToLua.ToVarObject(L, 2);
            LuaFunction luaFun = ToLua.CheckLuaFunction(L, 3);
            LuaSequence o = self.OnComplete(obj, luaFun);
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Kill(IntPtr L)
    {
        try
        {
            // Kill is the only overloaded method here, so the count picks the branch: seq:Kill()
            // gives 1 and kills without completing, and seq:Kill(true) gives 2.
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaSequence self = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 1);
                LuaSequence o = self.Kill();
                ToLua.PushObject(L, o);
                return 1;
            }
            else if (count == 2)
            {
                LuaSequence self = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 1);
                bool complate = LuaDLL.luaL_checkboolean(L, 2);
                LuaSequence o = self.Kill(complate);
                ToLua.PushObject(L, o);
                return 1;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaSequence.Kill");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PrependCallback(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            LuaSequence self = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 1);
            object obj = ToLua.ToVarObject(L, 2);
            LuaFunction luaFun = ToLua.CheckLuaFunction(L, 3);
            LuaSequence o = self.PrependCallback(obj, luaFun);
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InsertCallback(IntPtr L)
    {
        try
        {
            // Four values: self, the time position, the context object and the function, as in
            // seq:InsertCallback(1.5, ctx, fn).
            ToLua.CheckArgsCount(L, 4);
            LuaSequence self = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 1);
            float atPosition = (float)LuaDLL.luaL_checknumber(L, 2);
            object obj = ToLua.ToVarObject(L, 3);
            LuaFunction luaFun = ToLua.CheckLuaFunction(L, 4);
            LuaSequence o = self.InsertCallback(atPosition, obj, luaFun);
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AppendCallback(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            LuaSequence self = (LuaSequence)ToLua.CheckObject<LuaSequence>(L, 1);
            object obj = ToLua.ToVarObject(L, 2);
            LuaFunction luaFun = ToLua.CheckLuaFunction(L, 3);
            LuaSequence o = self.AppendCallback(obj, luaFun);
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_m_sequece(IntPtr L)
    {
        // o is declared outside the try so the catch can pass it along with the nil-index message.
        object o = null;
        try
        {
            // If slot 1 holds nil, the cast yields null and the field access throws; the catch
            // then reports it as indexing a nil value.
            o = ToLua.ToObject(L, 1);
            LuaSequence obj = (LuaSequence)o;
            Sequence ret = obj.m_sequece;
            // Lua receives the raw DOTween Sequence, not a LuaSequence wrapper.
            ToLua.PushSealed(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_sequece on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_m_sequece(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            LuaSequence obj = (LuaSequence)o;
            // Slot 2 is checked against the Sequence type before it replaces the wrapped sequence.
            Sequence arg0 = (Sequence)ToLua.CheckObject(L, 2, typeof(Sequence));
            obj.m_sequece = arg0;
            // A setter pushes nothing, so it returns zero results.
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_sequece on a nil value");
        }
    }
}
