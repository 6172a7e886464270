/*
 * Turns Lua functions into typed .NET delegates, and removes Lua-backed entries from multicast
 * delegates again. CreateDelegate looks up the factory registered for the requested delegate type
 * in dict. If the LuaState already holds a LuaDelegate wrapper for the same function (and self
 * table), CreateDelegate rebinds that wrapper. Otherwise it calls the factory and registers the
 * new wrapper with the state. Each factory below returns a no-op delegate for a null function, or
 * builds an _Event wrapper bound to Call or CallWithSelf and records that bound method on it. The
 * recorded method is what lets a later lookup rebuild a delegate over the cached wrapper. The
 * Check_ and Push_ helpers hand stack checks and pushes to TypeChecker and ToLua.
 */
using LuaInterface;
using System;

public partial class DelegateFactory
{
    /// <summary>
    /// Returns a delegate of type t that calls func without a self table, so the factory gets flag
    /// false and binds Call. It throws LuaException when t has no registered factory, even if func
    /// is null.
    /// </summary>
    public static Delegate CreateDelegate(Type t, LuaFunction func = null)
    {
        // Filled by TryGetValue; the null start value is only needed for the out parameter.
        DelegateCreate dc = null;

        if (!dict.TryGetValue(t, out dc))
        {
            // The message uses LuaMisc.GetTypeName(t), so the unregistered delegate type is named
            // in Lua terms.
            throw new LuaException(string.Format("Delegate {0} not register", LuaMisc.GetTypeName(t)));
        }
        
        if (func != null)
        {
            // The state is taken from the function itself, so the wrapper cache consulted is the
            // one owned by the Lua state that created func.
            LuaState state = func.GetLuaState();
            // Looks for a wrapper already created for this function with no self. Reusing it makes
            // repeated requests share one target object, which is what the target comparison in
            // the Delegate overload of RemoveDelegate relies on.
            LuaDelegate target = state.GetLuaDelegate(func);

            if (target != null)
            {
                // Builds a fresh delegate of type t over the cached wrapper using the MethodInfo
                // the factory stored in method. This only works because every factory sets method
                // before returning.
                return Delegate.CreateDelegate(t, target, target.method);
            }
            else
            {
                // No cached wrapper exists, so the factory runs with a null self and flag false.
                // In every factory shown, that yields a delegate bound to the wrapper's Call.
                Delegate d = dc(func, null, false);
                // The factory's delegate targets its _Event instance, and registration needs that
                // instance as a LuaDelegate.
                target = d.Target as LuaDelegate;
                // Registers the wrapper under func, so the next request for the same function
                // takes the cached path above.
                state.AddLuaDelegate(target, func);
                return d;
            }
        }

        // With no function, each factory shown returns an empty delegate that does nothing or
        // returns the default value. Nothing is cached in this case.
        return dc(null, null, false);
    }

    /// <summary>
    /// Same flow as the overload above, but keyed on both func and self. Flag true makes the
    /// factory bind CallWithSelf, which passes the self table into the Lua call.
    /// </summary>
    public static Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self)
    {
        DelegateCreate dc = null;

        if (!dict.TryGetValue(t, out dc))
        {
            throw new LuaException(string.Format("Delegate {0} not register", LuaMisc.GetTypeName(t)));
        }
        
        if (func != null)
        {
            LuaState state = func.GetLuaState();
            // The cache lookup includes self. The same function paired with two different tables
            // gives two distinct wrappers.
            LuaDelegate target = state.GetLuaDelegate(func, self);

            if (target != null)
            {
                return Delegate.CreateDelegate(t, target, target.method);
            }
            else
            {
                // Passes self through and sets flag true, so the returned delegate is bound to
                // CallWithSelf.
                Delegate d = dc(func, self, true);
                target = d.Target as LuaDelegate;
                // Registers the wrapper under the function and self pair, matching the key used by
                // the lookup above.
                state.AddLuaDelegate(target, func, self);
                return d;
            }
        }        

        // With func null, flag true has no effect in the factories shown. They check func first
        // and return the no-op delegate.
        return dc(null, null, true);
    }
    
    /// <summary>
    /// Removes from obj the first invocation entry whose LuaDelegate target holds func, and returns
    /// the resulting delegate. If nothing matches, obj is returned unchanged. Per Delegate.Remove,
    /// removing the only entry returns null.
    /// </summary>
    public static Delegate RemoveDelegate(Delegate obj, LuaFunction func)
    {
        // Reads the state from func before the loop, so func must not be null. obj must not be
        // null either, since its invocation list is read next.
        LuaState state =func.GetLuaState();
        Delegate[] ds = obj.GetInvocationList();

        for (int i = 0; i < ds.Length; i++)
        {
            // Entries whose targets are not LuaDelegate wrappers, such as plain C# handlers, are
            // skipped.
            LuaDelegate ld = ds[i].Target as LuaDelegate;

            if (ld != null && ld.func == func)
            {                
                // ds[i] is a single-entry delegate, so only that one entry is removed from obj.
                obj = Delegate.Remove(obj, ds[i]);
                // Only the function reference is queued for delayed disposal here. The wrapper's
                // self table is left alone, unlike in the Delegate overload below.
                state.DelayDispose(ld.func);
                // Stops after the first match. If the same function was added twice, one call
                // removes one copy.
                break;
            }
        }

        return obj;
    }

    /// <summary>
    /// Removes dg from obj. A plain C# delegate is removed directly. A Lua-backed one is matched by
    /// its LuaDelegate target, so a delegate rebuilt over the same cached wrapper by CreateDelegate
    /// also matches.
    /// </summary>
    public static Delegate RemoveDelegate(Delegate obj, Delegate dg)
    {
        LuaDelegate ld = dg.Target as LuaDelegate;

        if (ld == null)
        {
            // dg's target is not a LuaDelegate, so this is ordinary multicast removal with no Lua
            // references to release.
            obj = Delegate.Remove(obj, dg);
            return obj;
        }
        
        // The state comes from the wrapper's function, so ld.func must be set on any Lua-backed
        // dg.
        LuaState state = ld.func.GetLuaState();
        Delegate[] ds = obj.GetInvocationList();

        for (int i = 0; i < ds.Length; i++)
        {
            LuaDelegate r = ds[i].Target as LuaDelegate;

            // Compares wrapper objects with ==, not delegate instances. This is why the wrapper
            // cache in CreateDelegate matters for removal.
            if (r != null && r == ld)
            {
                // Removes only the matching entry; other handlers stay in the returned delegate.
                obj = Delegate.Remove(obj, ds[i]);
                state.DelayDispose(r.func);
                // Both the function and the self table are queued for disposal, covering wrappers
                // made by the self overload of CreateDelegate.
                state.DelayDispose(r.self);
                break;
            }
        }
        
        return obj;
    }
    
    /// <summary>
    /// Factory registered for System.Action and reached through the DelegateCreate lookup in
    /// CreateDelegate. A null func gives a no-op. Flag false wraps func alone and binds Call. Flag
    /// true also stores self and binds CallWithSelf.
    /// </summary>
    public global::System.Action System_Action(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // Returning an empty delegate instead of null lets callers invoke or combine the
            // result without a null check.
            global::System.Action fn = delegate { };
            return fn;
        }
        
        if (!flag)
        {
            System_Action_Event ue = new System_Action_Event(func);
            global::System.Action fn = ue.Call;
            // Records the MethodInfo of the bound Call. CreateDelegate later passes it to
            // Delegate.CreateDelegate to rebind this wrapper, so this step must not be dropped.
            ue.method = fn.Method;
            return fn;
        }

        System_Action_Event ue2 = new System_Action_Event(func, self);
        global::System.Action fn2 = ue2.CallWithSelf;
        // Same step for the self variant, so a cached self wrapper is rebuilt with CallWithSelf
        // and not Call.
        ue2.method = fn2.Method;
        return fn2;
    }
    
    /// <summary>
    /// Reports whether the Lua value at stack index pos of L can serve as a System.Action; the
    /// decision is made entirely by TypeChecker.CheckDelegateType.
    /// </summary>
    bool Check_System_Action(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::System.Action), L, pos);
    }
    
    /// <summary>
    /// Pushing is left entirely to ToLua.Push, which receives the delegate as a plain object.
    /// </summary>
    void Push_System_Action(System.IntPtr L, global::System.Action o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Same factory shape as System_Action, for UnityAction. With a null func, the result is a
    /// no-op and not null.
    /// </summary>
    public global::UnityEngine.Events.UnityAction UnityEngine_Events_UnityAction(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            global::UnityEngine.Events.UnityAction fn = delegate { };
            return fn;
        }
        
        if (!flag)
        {
            UnityEngine_Events_UnityAction_Event ue = new UnityEngine_Events_UnityAction_Event(func);
            global::UnityEngine.Events.UnityAction fn = ue.Call;
            // Without this, a cached UnityAction wrapper could not be rebound through
            // target.method in CreateDelegate.
            ue.method = fn.Method;
            return fn;
        }

        UnityEngine_Events_UnityAction_Event ue2 = new UnityEngine_Events_UnityAction_Event(func, self);
        global::UnityEngine.Events.UnityAction fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_UnityEngine_Events_UnityAction(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::UnityEngine.Events.UnityAction), L, pos);
    }
    
    void Push_UnityEngine_Events_UnityAction(System.IntPtr L, global::UnityEngine.Events.UnityAction o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for Predicate&lt;int&gt;. The no-op case must return a value, so it answers false
    /// for every input.
    /// </summary>
    public global::System.Predicate<int> System_Predicate_int(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // default(bool) is false, so with a null func every tested integer is rejected.
            global::System.Predicate<int> fn = delegate { return default(bool); };
            return fn;
        }
        
        if (!flag)
        {
            System_Predicate_int_Event ue = new System_Predicate_int_Event(func);
            global::System.Predicate<int> fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        System_Predicate_int_Event ue2 = new System_Predicate_int_Event(func, self);
        global::System.Predicate<int> fn2 = ue2.CallWithSelf;
        // Stores CallWithSelf so a cached self wrapper is rebound to the method that passes self.
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_System_Predicate_int(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::System.Predicate<int>), L, pos);
    }
    
    void Push_System_Predicate_int(System.IntPtr L, global::System.Predicate<int> o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for Action&lt;int&gt;. It follows the System_Action pattern, and the no-op ignores
    /// its integer argument.
    /// </summary>
    public global::System.Action<int> System_Action_int(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            global::System.Action<int> fn = delegate { };
            return fn;
        }
        
        if (!flag)
        {
            System_Action_int_Event ue = new System_Action_int_Event(func);
            global::System.Action<int> fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        System_Action_int_Event ue2 = new System_Action_int_Event(func, self);
        global::System.Action<int> fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_System_Action_int(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::System.Action<int>), L, pos);
    }
    
    void Push_System_Action_int(System.IntPtr L, global::System.Action<int> o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for Comparison&lt;int&gt;. The no-op returns 0 for every pair, so a sort using it
    /// treats all elements as equal.
    /// </summary>
    public global::System.Comparison<int> System_Comparison_int(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // default(int) is 0; for example, comparing 3 with 7 reports them as equal.
            global::System.Comparison<int> fn = delegate { return default(int); };
            return fn;
        }
        
        if (!flag)
        {
            System_Comparison_int_Event ue = new System_Comparison_int_Event(func);
            global::System.Comparison<int> fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        System_Comparison_int_Event ue2 = new System_Comparison_int_Event(func, self);
        global::System.Comparison<int> fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_System_Comparison_int(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::System.Comparison<int>), L, pos);
    }
    
    void Push_System_Comparison_int(System.IntPtr L, global::System.Comparison<int> o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for Func&lt;int, int&gt;. With a null func, every input maps to 0.
    /// </summary>
    public global::System.Func<int, int> System_Func_int_int(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // For example, an input of 5 returns 0, because the no-op ignores its argument and
            // returns default(int).
            global::System.Func<int, int> fn = delegate { return default(int); };
            return fn;
        }
        
        if (!flag)
        {
            System_Func_int_int_Event ue = new System_Func_int_int_Event(func);
            global::System.Func<int, int> fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        System_Func_int_int_Event ue2 = new System_Func_int_int_Event(func, self);
        global::System.Func<int, int> fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_System_Func_int_int(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::System.Func<int, int>), L, pos);
    }
    
    void Push_System_Func_int_int(System.IntPtr L, global::System.Func<int, int> o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for the global OnResponse delegate, using the same null, Call and CallWithSelf
    /// branches as the other factories.
    /// </summary>
    public global::OnResponse OnResponse(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            global::OnResponse fn = delegate { };
            return fn;
        }
        
        if (!flag)
        {
            OnResponse_Event ue = new OnResponse_Event(func);
            global::OnResponse fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        OnResponse_Event ue2 = new OnResponse_Event(func, self);
        global::OnResponse fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_OnResponse(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::OnResponse), L, pos);
    }
    
    void Push_OnResponse(System.IntPtr L, global::OnResponse o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for the global OnUdpMessage delegate. A null func gives a handler that does nothing.
    /// </summary>
    public global::OnUdpMessage OnUdpMessage(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            global::OnUdpMessage fn = delegate { };
            return fn;
        }
        
        if (!flag)
        {
            OnUdpMessage_Event ue = new OnUdpMessage_Event(func);
            global::OnUdpMessage fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        OnUdpMessage_Event ue2 = new OnUdpMessage_Event(func, self);
        global::OnUdpMessage fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_OnUdpMessage(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::OnUdpMessage), L, pos);
    }
    
    void Push_OnUdpMessage(System.IntPtr L, global::OnUdpMessage o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for Camera.CameraCallback. The no-op ignores whatever arguments the callback
    /// receives.
    /// </summary>
    public global::UnityEngine.Camera.CameraCallback UnityEngine_Camera_CameraCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            global::UnityEngine.Camera.CameraCallback fn = delegate { };
            return fn;
        }
        
        if (!flag)
        {
            UnityEngine_Camera_CameraCallback_Event ue = new UnityEngine_Camera_CameraCallback_Event(func);
            global::UnityEngine.Camera.CameraCallback fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        UnityEngine_Camera_CameraCallback_Event ue2 = new UnityEngine_Camera_CameraCallback_Event(func, self);
        global::UnityEngine.Camera.CameraCallback fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_UnityEngine_Camera_CameraCallback(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::UnityEngine.Camera.CameraCallback), L, pos);
    }
    
    void Push_UnityEngine_Camera_CameraCallback(System.IntPtr L, global::UnityEngine.Camera.CameraCallback o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for Application.LowMemoryCallback, with the same three branches.
    /// </summary>
    public global::UnityEngine.Application.LowMemoryCallback UnityEngine_Application_LowMemoryCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            global::UnityEngine.Application.LowMemoryCallback fn = delegate { };
            return fn;
        }
        
        if (!flag)
        {
            UnityEngine_Application_LowMemoryCallback_Event ue = new UnityEngine_Application_LowMemoryCallback_Event(func);
            global::UnityEngine.Application.LowMemoryCallback fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        UnityEngine_Application_LowMemoryCallback_Event ue2 = new UnityEngine_Application_LowMemoryCallback_Event(func, self);
        global::UnityEngine.Application.LowMemoryCallback fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_UnityEngine_Application_LowMemoryCallback(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::UnityEngine.Application.LowMemoryCallback), L, pos);
    }
    
    void Push_UnityEngine_Application_LowMemoryCallback(System.IntPtr L, global::UnityEngine.Application.LowMemoryCallback o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for Application.AdvertisingIdentifierCallback. The anonymous no-op accepts any
    /// parameter list, so it needs no knowledge of the callback's arguments.
    /// </summary>
    public global::UnityEngine.Application.AdvertisingIdentifierCallback UnityEngine_Application_AdvertisingIdentifierCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            global::UnityEngine.Application.AdvertisingIdentifierCallback fn = delegate { };
            return fn;
        }
        
        if (!flag)
        {
            UnityEngine_Application_AdvertisingIdentifierCallback_Event ue = new UnityEngine_Application_AdvertisingIdentifierCallback_Event(func);
            global::UnityEngine.Application.AdvertisingIdentifierCallback fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        UnityEngine_Application_AdvertisingIdentifierCallback_Event ue2 = new UnityEngine_Application_AdvertisingIdentifierCallback_Event(func, self);
        global::UnityEngine.Application.AdvertisingIdentifierCallback fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_UnityEngine_Application_AdvertisingIdentifierCallback(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::UnityEngine.Application.AdvertisingIdentifierCallback), L, pos);
    }
    
    void Push_UnityEngine_Application_AdvertisingIdentifierCallback(System.IntPtr L, global::UnityEngine.Application.AdvertisingIdentifierCallback o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for Application.LogCallback. A null func gives a handler that drops every call.
    /// </summary>
    public global::UnityEngine.Application.LogCallback UnityEngine_Application_LogCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            global::UnityEngine.Application.LogCallback fn = delegate { };
            return fn;
        }
        
        if (!flag)
        {
            UnityEngine_Application_LogCallback_Event ue = new UnityEngine_Application_LogCallback_Event(func);
            global::UnityEngine.Application.LogCallback fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        UnityEngine_Application_LogCallback_Event ue2 = new UnityEngine_Application_LogCallback_Event(func, self);
        global::UnityEngine.Application.LogCallback fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_UnityEngine_Application_LogCallback(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::UnityEngine.Application.LogCallback), L, pos);
    }
    
    void Push_UnityEngine_Application_LogCallback(System.IntPtr L, global::UnityEngine.Application.LogCallback o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for AudioClip.PCMReaderCallback. The no-op leaves any data passed to it untouched.
    /// </summary>
    public global::UnityEngine.AudioClip.PCMReaderCallback UnityEngine_AudioClip_PCMReaderCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            global::UnityEngine.AudioClip.PCMReaderCallback fn = delegate { };
            return fn;
        }
        
        if (!flag)
        {
            UnityEngine_AudioClip_PCMReaderCallback_Event ue = new UnityEngine_AudioClip_PCMReaderCallback_Event(func);
            global::UnityEngine.AudioClip.PCMReaderCallback fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        UnityEngine_AudioClip_PCMReaderCallback_Event ue2 = new UnityEngine_AudioClip_PCMReaderCallback_Event(func, self);
        global::UnityEngine.AudioClip.PCMReaderCallback fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_UnityEngine_AudioClip_PCMReaderCallback(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::UnityEngine.AudioClip.PCMReaderCallback), L, pos);
    }
    
    void Push_UnityEngine_AudioClip_PCMReaderCallback(System.IntPtr L, global::UnityEngine.AudioClip.PCMReaderCallback o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for AudioClip.PCMSetPositionCallback, with the same three branches.
    /// </summary>
    public global::UnityEngine.AudioClip.PCMSetPositionCallback UnityEngine_AudioClip_PCMSetPositionCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            global::UnityEngine.AudioClip.PCMSetPositionCallback fn = delegate { };
            return fn;
        }
        
        if (!flag)
        {
            UnityEngine_AudioClip_PCMSetPositionCallback_Event ue = new UnityEngine_AudioClip_PCMSetPositionCallback_Event(func);
            global::UnityEngine.AudioClip.PCMSetPositionCallback fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        UnityEngine_AudioClip_PCMSetPositionCallback_Event ue2 = new UnityEngine_AudioClip_PCMSetPositionCallback_Event(func, self);
        global::UnityEngine.AudioClip.PCMSetPositionCallback fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_UnityEngine_AudioClip_PCMSetPositionCallback(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::UnityEngine.AudioClip.PCMSetPositionCallback), L, pos);
    }
    
    void Push_UnityEngine_AudioClip_PCMSetPositionCallback(System.IntPtr L, global::UnityEngine.AudioClip.PCMSetPositionCallback o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for QKUIScrollView.OnDragNotification, following the same pattern as System_Action.
    /// </summary>
    public global::QKUIScrollView.OnDragNotification QKUIScrollView_OnDragNotification(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            global::QKUIScrollView.OnDragNotification fn = delegate { };
            return fn;
        }
        
        if (!flag)
        {
            QKUIScrollView_OnDragNotification_Event ue = new QKUIScrollView_OnDragNotification_Event(func);
            global::QKUIScrollView.OnDragNotification fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        QKUIScrollView_OnDragNotification_Event ue2 = new QKUIScrollView_OnDragNotification_Event(func, self);
        global::QKUIScrollView.OnDragNotification fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_QKUIScrollView_OnDragNotification(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::QKUIScrollView.OnDragNotification), L, pos);
    }
    
    void Push_QKUIScrollView_OnDragNotification(System.IntPtr L, global::QKUIScrollView.OnDragNotification o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for UIPanel.OnGeometryUpdated. A null func gives a no-op.
    /// </summary>
    public global::UIPanel.OnGeometryUpdated UIPanel_OnGeometryUpdated(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            global::UIPanel.OnGeometryUpdated fn = delegate { };
            return fn;
        }
        
        if (!flag)
        {
            UIPanel_OnGeometryUpdated_Event ue = new UIPanel_OnGeometryUpdated_Event(func);
            global::UIPanel.OnGeometryUpdated fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        UIPanel_OnGeometryUpdated_Event ue2 = new UIPanel_OnGeometryUpdated_Event(func, self);
        global::UIPanel.OnGeometryUpdated fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_UIPanel_OnGeometryUpdated(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::UIPanel.OnGeometryUpdated), L, pos);
    }
    
    void Push_UIPanel_OnGeometryUpdated(System.IntPtr L, global::UIPanel.OnGeometryUpdated o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for UIPanel.OnClippingMoved. The no-op ignores its arguments.
    /// </summary>
    public global::UIPanel.OnClippingMoved UIPanel_OnClippingMoved(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            global::UIPanel.OnClippingMoved fn = delegate { };
            return fn;
        }
        
        if (!flag)
        {
            UIPanel_OnClippingMoved_Event ue = new UIPanel_OnClippingMoved_Event(func);
            global::UIPanel.OnClippingMoved fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        UIPanel_OnClippingMoved_Event ue2 = new UIPanel_OnClippingMoved_Event(func, self);
        global::UIPanel.OnClippingMoved fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_UIPanel_OnClippingMoved(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::UIPanel.OnClippingMoved), L, pos);
    }
    
    void Push_UIPanel_OnClippingMoved(System.IntPtr L, global::UIPanel.OnClippingMoved o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for UILabel.ModifierFunc, which returns a string. The no-op therefore returns
    /// default(string), which is null, not an empty string.
    /// </summary>
    public global::UILabel.ModifierFunc UILabel_ModifierFunc(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            global::UILabel.ModifierFunc fn = delegate { return default(string); };
            return fn;
        }
        
        if (!flag)
        {
            UILabel_ModifierFunc_Event ue = new UILabel_ModifierFunc_Event(func);
            global::UILabel.ModifierFunc fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        // The self variant stores the table on the wrapper, so CallWithSelf can pass it into the
        // Lua call.
        UILabel_ModifierFunc_Event ue2 = new UILabel_ModifierFunc_Event(func, self);
        global::UILabel.ModifierFunc fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    bool Check_UILabel_ModifierFunc(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::UILabel.ModifierFunc), L, pos);
    }
    
    void Push_UILabel_ModifierFunc(System.IntPtr L, global::UILabel.ModifierFunc o)
    {
        ToLua.Push(L, o);
    }
    
    /// <summary>
    /// Factory for UIWidget.OnDimensionsChanged, the last type in this lookup.
    /// </summary>
    public global::UIWidget.OnDimensionsChanged UIWidget_OnDimensionsChanged(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            global::UIWidget.OnDimensionsChanged fn = delegate { };
            return fn;
        }
        
        if (!flag)
        {
            UIWidget_OnDimensionsChanged_Event ue = new UIWidget_OnDimensionsChanged_Event(func);
            global::UIWidget.OnDimensionsChanged fn = ue.Call;
            ue.method = fn.Method;
            return fn;
        }

        UIWidget_OnDimensionsChanged_Event ue2 = new UIWidget_OnDimensionsChanged_Event(func, self);
        global::UIWidget.OnDimensionsChanged fn2 = ue2.CallWithSelf;
        ue2.method = fn2.Method;
        return fn2;
    }
    
    /// <summary>
    /// Like every Check_ helper here, it only names the delegate type; the stack inspection happens
    /// in TypeChecker.
    /// </summary>
    bool Check_UIWidget_OnDimensionsChanged(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(global::UIWidget.OnDimensionsChanged), L, pos);
    }
    
    /// <summary>
    /// Pushes through ToLua.Push, with no per-type handling.
    /// </summary>
    void Push_UIWidget_OnDimensionsChanged(System.IntPtr L, global::UIWidget.OnDimensionsChanged o)
    {
        ToLua.Push(L, o);
    }
}
