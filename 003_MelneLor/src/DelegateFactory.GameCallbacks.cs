/*
 * Turns Lua functions into typed C# delegates so that C# code such as navigation, list searches
 * and sorts, HTTP, TCP and UI callbacks can invoke Lua code. Each factory method takes a
 * LuaFunction, an optional LuaTable self and a flag, and returns a delegate bound to Call or
 * CallWithSelf on a LuaDelegate subclass, or a no-op when the function is null. The matching
 * Check_ method tests whether a stack slot holds a value of that delegate type, and the Push_
 * method pushes such a delegate back through ToLua.Push. Every Call/CallWithSelf pushes arguments
 * between BeginPCall and PCall and finishes with EndPCall, except the argument-less Call methods,
 * which use func.Call.
 */
using System;
using LuaInterface;
using UnityEngine;

public partial class DelegateFactory {
    /// <summary>
    /// Picks one of three results: a no-op when func is null, a delegate bound to Call when flag is
    /// false (self is then ignored), or a delegate bound to CallWithSelf when flag is true, so that
    /// self reaches Lua as its first argument. Every factory method in this class follows the same
    /// three-way rule.
    /// </summary>
    public NavManager.OnReachDest NavManager_OnReachDest(LuaFunction func, LuaTable self, bool flag)
    {
        // A null func still yields a usable delegate, so the C# caller can invoke it without a
        // null check and nothing reaches Lua.
        if (func == null)
        {
            NavManager.OnReachDest fn = delegate(bool param0)
            {

            };

            return fn;
        }
        else if (flag == false)
        {
            // This wrapper holds only func, so the Lua function gets the bool as its sole
            // argument.
            NavManager_OnReachDest_Event target = new NavManager_OnReachDest_Event(func);
            NavManager.OnReachDest d = target.Call;
            // Records on the LuaDelegate which of its methods, Call or CallWithSelf, the returned
            // delegate is bound to.
            target.method = d.Method;
            return d;
        }
        else
        {
            // Both func and self are handed to the base constructor, so CallWithSelf can push self
            // ahead of the argument.
            NavManager_OnReachDest_Event target = new NavManager_OnReachDest_Event(func, self);
            NavManager.OnReachDest d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    /// <summary>
    /// Passes L and pos unchanged to TypeChecker.CheckDelegateType together with the OnReachDest
    /// type, and returns its answer about the value at position pos.
    /// </summary>
    bool Check_NavManager_OnReachDest(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(NavManager.OnReachDest), L, pos);        
    }

    /// <summary>
    /// Hands the delegate to ToLua.Push unchanged; this method does no conversion of its own.
    /// </summary>
    void Push_NavManager_OnReachDest(IntPtr L, NavManager.OnReachDest o)
    {
        ToLua.Push(L, o);
    }
	
	/// <summary>
	/// Holds the Lua function, and optionally self, behind a C# method whose signature matches
	/// NavManager.OnReachDest.
	/// </summary>
	private class NavManager_OnReachDest_Event : LuaDelegate
	{
		public NavManager_OnReachDest_Event(LuaFunction func):base(func)
		{
		}
		
		public NavManager_OnReachDest_Event(LuaFunction func,LuaTable self):base(func,self)
		{			
		}

		/// <summary>
		/// Pushes the bool and runs a protected call; any Lua return values are ignored because the
		/// delegate returns void.
		/// </summary>
		public void Call(bool param0)
		{
			func.BeginPCall();
			func.Push(param0);
			func.PCall();

			
			func.EndPCall();			
		}	
		
		/// <summary>
		/// Pushes self before param0, so a Lua function declared with colon syntax sees self as
		/// self; for example, a value of true arrives as f(self, true).
		/// </summary>
		public void CallWithSelf(bool param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();

			
			func.EndPCall();			
		}
	}
    /// <summary>
    /// When func is null the predicate answers false for every GuildFort, so a search such as
    /// List.FindAll with it returns an empty list and Exists returns false.
    /// </summary>
    public Predicate<GuildFort> System_Predicate_GuildFort(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            Predicate<GuildFort> fn = delegate(GuildFort param0)
            {
                return false;
            };

            return fn;
        }
        else if (flag == false)
        {
            System_Predicate_GuildFort_Event target = new System_Predicate_GuildFort_Event(func);
            // Binds to Call because flag is false, so self is not passed to Lua.
            Predicate<GuildFort> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Predicate_GuildFort_Event target = new System_Predicate_GuildFort_Event(func, self);
            // Binds to CallWithSelf so that self is passed ahead of the GuildFort.
            Predicate<GuildFort> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    /// <summary>
    /// Returns whether the value at pos is compatible with Predicate&lt;GuildFort&gt;, as decided
    /// by TypeChecker.CheckDelegateType.
    /// </summary>
    bool Check_System_Predicate_GuildFort(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Predicate<GuildFort>), L, pos);        
    }

    void Push_System_Predicate_GuildFort(IntPtr L, Predicate<GuildFort> o)
    {
        ToLua.Push(L, o);
    }
	
    /// <summary>
    /// Same three-way choice as the other factories, producing an Action&lt;GuildFort&gt;; with a
    /// null func every invocation does nothing.
    /// </summary>
    public Action<GuildFort> System_Action_GuildFort(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            Action<GuildFort> fn = delegate(GuildFort param0)
            {

            };

            return fn;
        }
        else if (flag == false)
        {
            System_Action_GuildFort_Event target = new System_Action_GuildFort_Event(func);
            Action<GuildFort> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Action_GuildFort_Event target = new System_Action_GuildFort_Event(func, self);
            Action<GuildFort> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    /// <summary>
    /// Returns whether the value at pos is compatible with Action&lt;GuildFort&gt;.
    /// </summary>
    bool Check_System_Action_GuildFort(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Action<GuildFort>), L, pos);        
    }

    void Push_System_Action_GuildFort(IntPtr L, Action<GuildFort> o)
    {
        ToLua.Push(L, o);
    }
	
    /// <summary>
    /// With a null func every pair compares as equal, because 0 is returned; List.Sort given this
    /// comparison therefore has no ordering to apply, and since that sort is not stable the
    /// resulting order of the elements is not guaranteed.
    /// </summary>
    public Comparison<GuildFort> System_Comparison_GuildFort(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            Comparison<GuildFort> fn = delegate(GuildFort param0, GuildFort param1)
            {
                return 0;
            };

            return fn;
        }
        else if (flag == false)
        {
            System_Comparison_GuildFort_Event target = new System_Comparison_GuildFort_Event(func);
            // The result of Call is used directly as the comparison value, so the Lua function
            // must produce a negative, zero or positive integer.
            Comparison<GuildFort> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Comparison_GuildFort_Event target = new System_Comparison_GuildFort_Event(func, self);
            Comparison<GuildFort> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    /// <summary>
    /// Returns whether the value at pos is compatible with Comparison&lt;GuildFort&gt;.
    /// </summary>
    bool Check_System_Comparison_GuildFort(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Comparison<GuildFort>), L, pos);        
    }

    void Push_System_Comparison_GuildFort(IntPtr L, Comparison<GuildFort> o)
    {
        ToLua.Push(L, o);
    }
	
    /// <summary>
    /// A GameObject counterpart of the GuildFort predicate; with a null func it rejects every
    /// object.
    /// </summary>
    public Predicate<GameObject> System_Predicate_UnityEngine_GameObject(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            Predicate<GameObject> fn = delegate(GameObject param0)
            {
                return false;
            };

            return fn;
        }
        else if (flag == false)
        {
            System_Predicate_UnityEngine_GameObject_Event target = new System_Predicate_UnityEngine_GameObject_Event(func);
            Predicate<GameObject> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Predicate_UnityEngine_GameObject_Event target = new System_Predicate_UnityEngine_GameObject_Event(func, self);
            Predicate<GameObject> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    /// <summary>
    /// Returns whether the value at pos is compatible with Predicate&lt;GameObject&gt;.
    /// </summary>
    bool Check_System_Predicate_UnityEngine_GameObject(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Predicate<GameObject>), L, pos);        
    }

    void Push_System_Predicate_UnityEngine_GameObject(IntPtr L, Predicate<GameObject> o)
    {
        ToLua.Push(L, o);
    }
	
    /// <summary>
    /// Produces an Action&lt;GameObject&gt;; with a null func every invocation is a no-op.
    /// </summary>
    public Action<GameObject> System_Action_UnityEngine_GameObject(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            Action<GameObject> fn = delegate(GameObject param0)
            {

            };

            return fn;
        }
        else if (flag == false)
        {
            System_Action_UnityEngine_GameObject_Event target = new System_Action_UnityEngine_GameObject_Event(func);
            Action<GameObject> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Action_UnityEngine_GameObject_Event target = new System_Action_UnityEngine_GameObject_Event(func, self);
            Action<GameObject> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    /// <summary>
    /// Returns whether the value at pos is compatible with Action&lt;GameObject&gt;.
    /// </summary>
    bool Check_System_Action_UnityEngine_GameObject(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Action<GameObject>), L, pos);        
    }

    void Push_System_Action_UnityEngine_GameObject(IntPtr L, Action<GameObject> o)
    {
        ToLua.Push(L, o);
    }
	
    /// <summary>
    /// With a null func this comparison also returns 0 for every pair of GameObjects, exactly as in
    /// the GuildFort version.
    /// </summary>
    public Comparison<GameObject> System_Comparison_UnityEngine_GameObject(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            Comparison<GameObject> fn = delegate(GameObject param0, GameObject param1)
            {
                return 0;
            };

            return fn;
        }
        else if (flag == false)
        {
            System_Comparison_UnityEngine_GameObject_Event target = new System_Comparison_UnityEngine_GameObject_Event(func);
            Comparison<GameObject> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Comparison_UnityEngine_GameObject_Event target = new System_Comparison_UnityEngine_GameObject_Event(func, self);
            Comparison<GameObject> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    /// <summary>
    /// Returns whether the value at pos is compatible with Comparison&lt;GameObject&gt;.
    /// </summary>
    bool Check_System_Comparison_UnityEngine_GameObject(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Comparison<GameObject>), L, pos);        
    }

    void Push_System_Comparison_UnityEngine_GameObject(IntPtr L, Comparison<GameObject> o)
    {
        ToLua.Push(L, o);
    }
	
    /// <summary>
    /// Produces an OnHttpRequestFinish that hands the finished HttpRequest to Lua; with a null func
    /// the request is received and ignored.
    /// </summary>
    public OnHttpRequestFinish OnHttpRequestFinish(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            OnHttpRequestFinish fn = delegate(HttpRequest param0)
            {

            };

            return fn;
        }
        else if (flag == false)
        {
            OnHttpRequestFinish_Event target = new OnHttpRequestFinish_Event(func);
            OnHttpRequestFinish d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            OnHttpRequestFinish_Event target = new OnHttpRequestFinish_Event(func, self);
            OnHttpRequestFinish d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    /// <summary>
    /// Returns whether the value at pos is compatible with OnHttpRequestFinish.
    /// </summary>
    bool Check_OnHttpRequestFinish(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(OnHttpRequestFinish), L, pos);        
    }

    void Push_OnHttpRequestFinish(IntPtr L, OnHttpRequestFinish o)
    {
        ToLua.Push(L, o);
    }
	
	/// <summary>
	/// Wraps a Lua function as an OnHttpRequestFinish handler.
	/// </summary>
	private class OnHttpRequestFinish_Event : LuaDelegate
	{
		public OnHttpRequestFinish_Event(LuaFunction func):base(func)
		{
		}
		
		public OnHttpRequestFinish_Event(LuaFunction func,LuaTable self):base(func,self)
		{			
		}

		/// <summary>
		/// Passes the HttpRequest with PushObject, which handles class-typed values, rather than
		/// with the typed Push overloads used for bool values.
		/// </summary>
		public void Call(HttpRequest param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();

			
			func.EndPCall();			
		}	
		
		public void CallWithSelf(HttpRequest param0)
		{
			func.BeginPCall();
			// self goes onto the stack first, so Lua receives (self, request).
			func.Push(self);
			func.PushObject(param0);
			func.PCall();

			
			func.EndPCall();
		}
	}
	
	/// <summary>
	/// Wraps a Lua function so that it takes a QK_JsonValue_Map through PushObject, in the same way
	/// as the HttpRequest wrapper.
	/// </summary>
	private class OnResponse_Event : LuaDelegate
	{
		public OnResponse_Event(LuaFunction func):base(func)
		{
		}
		
		public OnResponse_Event(LuaFunction func,LuaTable self):base(func,self)
		{			
		}

		public void Call(QK_JsonValue_Map param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();

			
			func.EndPCall();			
		}	
		
		/// <summary>
		/// Pushes self and then the map, so Lua receives them in that order.
		/// </summary>
		public void CallWithSelf(QK_JsonValue_Map param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();

			
			func.EndPCall();
		}
	}
    /// <summary>
    /// Produces an AsyncCallback; the no-op used for a null func never touches the IAsyncResult it
    /// receives.
    /// </summary>
    public System.AsyncCallback System_AsyncCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.AsyncCallback fn = delegate(System.IAsyncResult param0)
            {

            };

            return fn;
        }
        else if (flag == false)
        {
            System_AsyncCallback_Event target = new System_AsyncCallback_Event(func);
            System.AsyncCallback d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_AsyncCallback_Event target = new System_AsyncCallback_Event(func, self);
            System.AsyncCallback d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    /// <summary>
    /// Returns whether the value at pos is compatible with System.AsyncCallback.
    /// </summary>
    bool Check_System_AsyncCallback(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.AsyncCallback), L, pos);        
    }

    void Push_System_AsyncCallback(IntPtr L, System.AsyncCallback o)
    {
        ToLua.Push(L, o);
    }
	
    /// <summary>
    /// Produces an Action&lt;string, float&gt;; in the self case Lua receives (self, string,
    /// float).
    /// </summary>
    public Action<string, float> System_Action_string_float(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            Action<string, float> fn = delegate(string param0, float param1)
            {

            };

            return fn;
        }
        else if (flag == false)
        {
            System_Action_string_float_Event target = new System_Action_string_float_Event(func);
            Action<string, float> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Action_string_float_Event target = new System_Action_string_float_Event(func, self);
            Action<string, float> d = target.CallWithSelf;
            target.method = d.Method;
            return d;                   
        }        
    }

    /// <summary>
    /// Returns whether the value at pos is compatible with Action&lt;string,float&gt;.
    /// </summary>
    bool Check_System_Action_string_float(IntPtr L,int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Action<string,float>),L,pos);        
    }

    void Push_System_Action_string_float(IntPtr L, Action<string, float> o)
    {        
        ToLua.Push(L, o);        
    }
	
    /// <summary>
    /// Produces a TcpIPClientBackUp OnClose handler, which takes no arguments.
    /// </summary>
    public MonoEX.TcpIPClientBackUp.OnClose MonoEX_TcpIPClientBackUp_OnClose(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            MonoEX.TcpIPClientBackUp.OnClose fn = delegate()
            {

            };

            return fn;
        }
        else if (flag == false)
        {
            // The argument-less variant binds Call, which invokes the Lua function through
            // func.Call and not through the BeginPCall sequence.
            MonoEX_TcpIPClientBackUp_OnClose_Event target = new MonoEX_TcpIPClientBackUp_OnClose_Event(func);
            MonoEX.TcpIPClientBackUp.OnClose d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            MonoEX_TcpIPClientBackUp_OnClose_Event target = new MonoEX_TcpIPClientBackUp_OnClose_Event(func, self);
            MonoEX.TcpIPClientBackUp.OnClose d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    bool Check_MonoEX_TcpIPClientBackUp_OnClose(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(MonoEX.TcpIPClientBackUp.OnClose), L, pos);        
    }

    /// <summary>
    /// Hands the OnClose delegate to ToLua.Push for pushing onto the stack of L.
    /// </summary>
    void Push_MonoEX_TcpIPClientBackUp_OnClose(IntPtr L, MonoEX.TcpIPClientBackUp.OnClose o)
    {
        ToLua.Push(L, o);
    }
	
	/// <summary>
	/// Wraps a Lua function as a TcpIPClientBackUp OnClose handler.
	/// </summary>
	private class MonoEX_TcpIPClientBackUp_OnClose_Event : LuaDelegate
	{
		public MonoEX_TcpIPClientBackUp_OnClose_Event(LuaFunction func):base(func)
		{
		}
		
		public MonoEX_TcpIPClientBackUp_OnClose_Event(LuaFunction func,LuaTable self):base(func,self)
		{			
		}

		/// <summary>
		/// With nothing to push, the whole call is made through func.Call.
		/// </summary>
		public void Call()
		{
			func.Call();
		}	
		
		/// <summary>
		/// self is the only value pushed, so Lua receives exactly one argument.
		/// </summary>
		public void CallWithSelf()
		{
			func.BeginPCall();
			func.Push(self);
			func.PCall();

			
			func.EndPCall();
		}
	}
    /// <summary>
    /// Produces an OnRecv handler that takes a byte array and an object array; the no-op used for a
    /// null func discards both.
    /// </summary>
    public MonoEX.TcpIPClientBackUp.OnRecv MonoEX_TcpIPClientBackUp_OnRecv(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            MonoEX.TcpIPClientBackUp.OnRecv fn = delegate(byte[] param0,object[] param1)
            {

            };

            return fn;
        }
        else if (flag == false)
        {
            MonoEX_TcpIPClientBackUp_OnRecv_Event target = new MonoEX_TcpIPClientBackUp_OnRecv_Event(func);
            MonoEX.TcpIPClientBackUp.OnRecv d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            MonoEX_TcpIPClientBackUp_OnRecv_Event target = new MonoEX_TcpIPClientBackUp_OnRecv_Event(func, self);
            MonoEX.TcpIPClientBackUp.OnRecv d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    /// <summary>
    /// Returns whether the value at pos is compatible with TcpIPClientBackUp.OnRecv.
    /// </summary>
    bool Check_MonoEX_TcpIPClientBackUp_OnRecv(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(MonoEX.TcpIPClientBackUp.OnRecv), L, pos);        
    }

    void Push_MonoEX_TcpIPClientBackUp_OnRecv(IntPtr L, MonoEX.TcpIPClientBackUp.OnRecv o)
    {
        ToLua.Push(L, o);
    }
	
	/// <summary>
	/// Wraps a Lua function as a TcpIPClientBackUp OnRecv handler.
	/// </summary>
	private class MonoEX_TcpIPClientBackUp_OnRecv_Event : LuaDelegate
	{
		public MonoEX_TcpIPClientBackUp_OnRecv_Event(LuaFunction func):base(func)
		{
		}
		
		public MonoEX_TcpIPClientBackUp_OnRecv_Event(LuaFunction func,LuaTable self):base(func,self)
		{			
		}

		/// <summary>
		/// The byte array is pushed before the object array, so Lua sees (bytes, objects), or
		/// (self, bytes, objects) through CallWithSelf.
		/// </summary>
		public void Call(byte[] param0,object[] param1)
		{
			func.BeginPCall();
			func.Push(param0);
			func.Push(param1);
			func.PCall();

			
			func.EndPCall();			
		}	
		
		public void CallWithSelf(byte[] param0,object[] param1)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.Push(param1);
			func.PCall();

			
			func.EndPCall();
		}
	}
    /// <summary>
    /// Produces an OnConn handler that takes a bool; apart from its delegate type it has the same
    /// shape as the OnReachDest factory.
    /// </summary>
    public MonoEX.TcpIPClientBackUp.OnConn MonoEX_TcpIPClientBackUp_OnConn(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            MonoEX.TcpIPClientBackUp.OnConn fn = delegate(bool param0)
            {

            };

            return fn;
        }
        else if (flag == false)
        {
            MonoEX_TcpIPClientBackUp_OnConn_Event target = new MonoEX_TcpIPClientBackUp_OnConn_Event(func);
            MonoEX.TcpIPClientBackUp.OnConn d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            MonoEX_TcpIPClientBackUp_OnConn_Event target = new MonoEX_TcpIPClientBackUp_OnConn_Event(func, self);
            MonoEX.TcpIPClientBackUp.OnConn d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    /// <summary>
    /// Returns whether the value at pos is compatible with TcpIPClientBackUp.OnConn.
    /// </summary>
    bool Check_MonoEX_TcpIPClientBackUp_OnConn(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(MonoEX.TcpIPClientBackUp.OnConn), L, pos);        
    }

    void Push_MonoEX_TcpIPClientBackUp_OnConn(IntPtr L, MonoEX.TcpIPClientBackUp.OnConn o)
    {
        ToLua.Push(L, o);
    }
	
	/// <summary>
	/// Wraps a Lua function as an OnConn handler, and passes the bool through the typed Push
	/// overload.
	/// </summary>
	private class MonoEX_TcpIPClientBackUp_OnConn_Event : LuaDelegate
	{
		public MonoEX_TcpIPClientBackUp_OnConn_Event(LuaFunction func):base(func)
		{
		}
		
		public MonoEX_TcpIPClientBackUp_OnConn_Event(LuaFunction func,LuaTable self):base(func,self)
		{			
		}

		public void Call(bool param0)
		{
			func.BeginPCall();
			func.Push(param0);
			func.PCall();

			
			func.EndPCall();			
		}	
		
		public void CallWithSelf(bool param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();

			
			func.EndPCall();
		}
	}
	
	/// <summary>
	/// Wraps a Lua function as a QKCommandListener handler, and hands the QKCommand to Lua through
	/// PushObject.
	/// </summary>
	private class QKSDKUtils_QKCommand_QKCommandListener_Event : LuaDelegate
	{
		public QKSDKUtils_QKCommand_QKCommandListener_Event(LuaFunction func):base(func)
		{
		}
		
		public QKSDKUtils_QKCommand_QKCommandListener_Event(LuaFunction func,LuaTable self):base(func,self)
		{			
		}

		public void Call(QKSDKUtils.QKCommand param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();

			
			func.EndPCall();			
		}	
		
		/// <summary>
		/// Pushes self and then the command, so Lua receives them in that order.
		/// </summary>
		public void CallWithSelf(QKSDKUtils.QKCommand param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();

			
			func.EndPCall();
		}
	}
    /// <summary>
    /// Produces an Action&lt;Vector3&gt;; with a null func every invocation is a no-op.
    /// </summary>
    public Action<Vector3> System_Action_UnityEngine_Vector3(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            Action<Vector3> fn = delegate(Vector3 param0)
            {

            };

            return fn;
        }
        else if (flag == false)
        {
            System_Action_UnityEngine_Vector3_Event target = new System_Action_UnityEngine_Vector3_Event(func);
            Action<Vector3> d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            System_Action_UnityEngine_Vector3_Event target = new System_Action_UnityEngine_Vector3_Event(func, self);
            Action<Vector3> d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    /// <summary>
    /// Returns whether the value at pos is compatible with Action&lt;Vector3&gt;.
    /// </summary>
    bool Check_System_Action_UnityEngine_Vector3(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(Action<Vector3>), L, pos);        
    }

    void Push_System_Action_UnityEngine_Vector3(IntPtr L, Action<Vector3> o)
    {
        ToLua.Push(L, o);
    }
	
    /// <summary>
    /// Produces an OnInitializeItem handler taking a GameObject and two ints; the no-op used for a
    /// null func leaves every item untouched.
    /// </summary>
    public UIWrapContent.OnInitializeItem UIWrapContent_OnInitializeItem(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            UIWrapContent.OnInitializeItem fn = delegate(GameObject param0,int param1,int param2)
            {

            };

            return fn;
        }
        else if (flag == false)
        {
            UIWrapContent_OnInitializeItem_Event target = new UIWrapContent_OnInitializeItem_Event(func);
            UIWrapContent.OnInitializeItem d = target.Call;
            target.method = d.Method;
            return d;
        }
        else
        {
            UIWrapContent_OnInitializeItem_Event target = new UIWrapContent_OnInitializeItem_Event(func, self);
            UIWrapContent.OnInitializeItem d = target.CallWithSelf;
            target.method = d.Method;
            return d;
        }
    }

    /// <summary>
    /// Returns whether the value at pos is compatible with UIWrapContent.OnInitializeItem.
    /// </summary>
    bool Check_UIWrapContent_OnInitializeItem(IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UIWrapContent.OnInitializeItem), L, pos);        
    }

    void Push_UIWrapContent_OnInitializeItem(IntPtr L, UIWrapContent.OnInitializeItem o)
    {
        ToLua.Push(L, o);
    }
	
	/// <summary>
	/// Wraps a Lua function as a QKUIScrollView drag notification handler, which takes no
	/// arguments.
	/// </summary>
	private class QKUIScrollView_OnDragNotification_Event : LuaDelegate
	{
		public QKUIScrollView_OnDragNotification_Event(LuaFunction func):base(func)
		{
		}
		
		public QKUIScrollView_OnDragNotification_Event(LuaFunction func,LuaTable self):base(func,self)
		{			
		}

		/// <summary>
		/// Makes the argument-less call through func.Call, in the same way as the OnClose wrapper.
		/// </summary>
		public void Call()
		{
			func.Call();
		}	
		
		public void CallWithSelf()
		{
			func.BeginPCall();
			func.Push(self);
			func.PCall();

			
			func.EndPCall();
		}
	}
	
	/// <summary>
	/// Wraps a Lua function as an argument-less EventDelegate callback; with self, the only value
	/// Lua receives is self.
	/// </summary>
	private class EventDelegate_Callback_Event : LuaDelegate
	{
		public EventDelegate_Callback_Event(LuaFunction func):base(func)
		{
		}
		
		public EventDelegate_Callback_Event(LuaFunction func,LuaTable self):base(func,self)
		{			
		}

		public void Call()
		{
			func.Call();
		}	
		
		public void CallWithSelf()
		{
			func.BeginPCall();
			func.Push(self);
			func.PCall();

			
			func.EndPCall();
		}
	}
	
	/// <summary>
	/// Wraps a Lua function as an Action&lt;ArmySquareInfo&gt; handler, and hands the
	/// ArmySquareInfo to Lua through PushObject.
	/// </summary>
	private class System_Action_ArmySquareInfo_Event : LuaDelegate
	{
		public System_Action_ArmySquareInfo_Event(LuaFunction func):base(func)
		{
		}
		
		public System_Action_ArmySquareInfo_Event(LuaFunction func,LuaTable self):base(func,self)
		{			
		}

		public void Call(ArmySquareInfo param0)
		{
			func.BeginPCall();
			func.PushObject(param0);
			func.PCall();

			
			func.EndPCall();			
		}	
		
		public void CallWithSelf(ArmySquareInfo param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.PushObject(param0);
			func.PCall();

			
			func.EndPCall();
		}
	}
	
	/// <summary>
	/// Wraps a Lua function as an argument-less SpringPanel OnFinished handler.
	/// </summary>
	private class SpringPanel_OnFinished_Event : LuaDelegate
	{
		public SpringPanel_OnFinished_Event(LuaFunction func):base(func)
		{
		}
		
		public SpringPanel_OnFinished_Event(LuaFunction func,LuaTable self):base(func,self)
		{			
		}

		public void Call()
		{
			func.Call();
		}	
		
		/// <summary>
		/// Uses the full BeginPCall sequence even though self is the only value it pushes.
		/// </summary>
		public void CallWithSelf()
		{
			func.BeginPCall();
			func.Push(self);
			func.PCall();

			
			func.EndPCall();
		}
	}
	
	/// <summary>
	/// Wraps a Lua function as a UDP message handler that takes a message type and a BinaryReader.
	/// </summary>
	private class OnUdpMessage_Event : LuaDelegate
	{
		public OnUdpMessage_Event(LuaFunction func):base(func)
		{
		}
		
		public OnUdpMessage_Event(LuaFunction func,LuaTable self):base(func,self)
		{			
		}

		/// <summary>
		/// The UdpMessageType goes through the typed Push and the BinaryReader through PushObject,
		/// in that order; the reader object itself is passed to Lua.
		/// </summary>
		public void Call(FightLibrary.UdpMessageType param0,System.IO.BinaryReader param1)
		{
			func.BeginPCall();
			func.Push(param0);
			func.PushObject(param1);
			func.PCall();

			
			func.EndPCall();			
		}	
		
		public void CallWithSelf(FightLibrary.UdpMessageType param0,System.IO.BinaryReader param1)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PushObject(param1);
			func.PCall();

			
			func.EndPCall();
		}
	}
	
	/// <summary>
	/// Wraps a Lua function as an OnServerListUpdateFinished handler; unlike the other wrappers
	/// here, it returns the Lua function's result to C#.
	/// </summary>
	private class OnServerListUpdateFinished_Event : LuaDelegate
	{
		public OnServerListUpdateFinished_Event(LuaFunction func):base(func)
		{
		}
		
		public OnServerListUpdateFinished_Event(LuaFunction func,LuaTable self):base(func,self)
		{			
		}

		public bool Call(bool param0)
		{
			func.BeginPCall();
			func.Push(param0);
			func.PCall();

			// The bool result is checked and taken after PCall but before EndPCall, because
			// EndPCall closes the call that produced it.
			bool ret = func.CheckBoolean();
			
			func.EndPCall();
			return ret;
		}	
		
		public bool CallWithSelf(bool param0)
		{
			func.BeginPCall();
			func.Push(self);
			func.Push(param0);
			func.PCall();

			// Same order in the self variant: the return value is read first, then EndPCall is
			// called, then the value is returned.
			bool ret = func.CheckBoolean();
			
			func.EndPCall();
			return ret;
		}
	}
}
