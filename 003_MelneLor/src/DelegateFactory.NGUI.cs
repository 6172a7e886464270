/*
 * Converts between Lua callables and the UI and SDK delegate types used by this class. Each
 * delegate type gets three kinds of member. A factory takes a LuaFunction, a LuaTable self and a
 * flag, and returns a delegate of that type. If the function is null, that delegate does nothing.
 * Otherwise it is bound to the Call or CallWithSelf method of a new per-type wrapper object. A
 * Check_ method asks TypeChecker whether the value at a Lua stack position fits the delegate type,
 * and a Push_ method passes a delegate to ToLua.Push. No fields are shared, and each factory call
 * builds its own wrapper.
 */
using System;
using UnityEngine;
using LuaInterface;

public partial class DelegateFactory
{
	/// <summary>
	/// Forwards the predicate unchanged to ToLua.Push for state L. Nothing type-specific happens
	/// here, so a null o is handled by ToLua.Push itself.
	/// </summary>
	void Push_System_Predicate_QKSDKUtils_QKSDKGameData(IntPtr L, System.Predicate<QKSDKUtils.QKSDKGameData> o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Picks one of three results. A null func gives a no-op. A false flag gives a wrapper bound to
    /// Call. A true flag gives a wrapper bound to CallWithSelf, which also holds self. For example,
    /// func set, self set and flag false gives the Call variant, and self is never handed to the
    /// wrapper.
    /// </summary>
    public System.Action<QKSDKUtils.QKSDKGameData> System_Action_QKSDKUtils_QKSDKGameData(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The null-function fallback has an empty body, so the caller gets a delegate it can
            // invoke without a null check, and the invocation has no effect.
            System.Action<QKSDKUtils.QKSDKGameData> action = delegate(QKSDKUtils.QKSDKGameData param0) {};
            return action;
        }

        // Only flag selects the variant. A non-null self is dropped when flag is false, and when
        // flag is true self is passed on even if it is null.
        if (!flag)
        {
            // The one-argument constructor keeps only the function. This matches binding to Call,
            // which has no self table to supply.
            System_Action_QKSDKUtils_QKSDKGameData_Event target = new System_Action_QKSDKUtils_QKSDKGameData_Event(func);
            System.Action<QKSDKUtils.QKSDKGameData> result = new System.Action<QKSDKUtils.QKSDKGameData>(target.Call);
            // result.Method is the MethodInfo of the bound Call method. It can only be read after
            // the delegate exists, so this assignment has to come after the delegate is built and
            // before it is returned.
            target.method = result.Method;
            return result;
        }
        else
        {
            // The two-argument constructor keeps self with the function so that CallWithSelf has
            // the table to work with.
            System_Action_QKSDKUtils_QKSDKGameData_Event target = new System_Action_QKSDKUtils_QKSDKGameData_Event(func, self);
            System.Action<QKSDKUtils.QKSDKGameData> result = new System.Action<QKSDKUtils.QKSDKGameData>(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Returns TypeChecker.CheckDelegateType's answer for the value at index pos of state L,
	/// checked against the closed generic Action over the SDK game-data type. The typeof argument
	/// is the only thing that differs from the other Check_ methods.
	/// </summary>
	bool Check_System_Action_QKSDKUtils_QKSDKGameData(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(System.Action<QKSDKUtils.QKSDKGameData>), L, pos);
	}
	/// <summary>
	/// Places the delegate on L's stack through ToLua.Push. As with every Push_ method here, this
	/// method does no conversion of its own.
	/// </summary>
	void Push_System_Action_QKSDKUtils_QKSDKGameData(IntPtr L, System.Action<QKSDKUtils.QKSDKGameData> o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds a Comparison for the SDK game-data type by the same null, flag-false and flag-true
    /// selection as the Action factory above. The only difference is that the delegate takes two
    /// arguments and returns an int.
    /// </summary>
    public System.Comparison<QKSDKUtils.QKSDKGameData> System_Comparison_QKSDKUtils_QKSDKGameData(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // A fallback that returns 0 reports every pair as equal. A sort given this comparison
            // therefore has no key to order by.
            System.Comparison<QKSDKUtils.QKSDKGameData> action = delegate(QKSDKUtils.QKSDKGameData param0, QKSDKUtils.QKSDKGameData param1) {return 0;};
            return action;
        }

        if (!flag)
        {
            // The one-argument wrapper is bound to Call, so the Lua function is not given the self
            // table here.
            System_Comparison_QKSDKUtils_QKSDKGameData_Event target = new System_Comparison_QKSDKUtils_QKSDKGameData_Event(func);
            System.Comparison<QKSDKUtils.QKSDKGameData> result = new System.Comparison<QKSDKUtils.QKSDKGameData>(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            System_Comparison_QKSDKUtils_QKSDKGameData_Event target = new System_Comparison_QKSDKUtils_QKSDKGameData_Event(func, self);
            System.Comparison<QKSDKUtils.QKSDKGameData> result = new System.Comparison<QKSDKUtils.QKSDKGameData>(target.CallWithSelf);
            // The MethodInfo of CallWithSelf is stored on the wrapper, in the same order as the
            // Call branch: delegate first, then the assignment.
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Checks the stack value at pos against the Comparison type. The answer is used as returned,
	/// with no further test.
	/// </summary>
	bool Check_System_Comparison_QKSDKUtils_QKSDKGameData(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(System.Comparison<QKSDKUtils.QKSDKGameData>), L, pos);
	}
	void Push_System_Comparison_QKSDKUtils_QKSDKGameData(IntPtr L, System.Comparison<QKSDKUtils.QKSDKGameData> o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Wraps a Lua function as a UICamera.GetKeyStateFunc. This is a KeyCode-to-bool query, so the
    /// wrapper's methods must yield a bool.
    /// </summary>
    public UICamera.GetKeyStateFunc UICamera_GetKeyStateFunc(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // With no Lua function, the fallback answers false for every KeyCode it is asked
            // about.
            UICamera.GetKeyStateFunc action = delegate(KeyCode param0) {return false;};
            return action;
        }

        if (!flag)
        {
            UICamera_GetKeyStateFunc_Event target = new UICamera_GetKeyStateFunc_Event(func);
            UICamera.GetKeyStateFunc result = new UICamera.GetKeyStateFunc(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // When flag is true, self travels with the function into the wrapper, and the delegate
            // targets CallWithSelf.
            UICamera_GetKeyStateFunc_Event target = new UICamera_GetKeyStateFunc_Event(func, self);
            UICamera.GetKeyStateFunc result = new UICamera.GetKeyStateFunc(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// The delegate-type check for GetKeyStateFunc, at stack index pos of state L.
	/// </summary>
	bool Check_UICamera_GetKeyStateFunc(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICamera.GetKeyStateFunc), L, pos);
	}
	void Push_UICamera_GetKeyStateFunc(IntPtr L, UICamera.GetKeyStateFunc o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Wraps a Lua function as a UICamera.GetAxisFunc, which takes a string and returns a float.
    /// The same three-way selection on func and flag decides the result.
    /// </summary>
    public UICamera.GetAxisFunc UICamera_GetAxisFunc(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The fallback returns 0f for any string, including null or empty, because it never
            // reads its argument.
            UICamera.GetAxisFunc action = delegate(string param0) {return 0f;};
            return action;
        }

        if (!flag)
        {
            UICamera_GetAxisFunc_Event target = new UICamera_GetAxisFunc_Event(func);
            UICamera.GetAxisFunc result = new UICamera.GetAxisFunc(target.Call);
            // The Call method's MethodInfo is copied onto the wrapper once the delegate exists.
            target.method = result.Method;
            return result;
        }
        else
        {
            UICamera_GetAxisFunc_Event target = new UICamera_GetAxisFunc_Event(func, self);
            UICamera.GetAxisFunc result = new UICamera.GetAxisFunc(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Tests whether the Lua value at pos can serve as a GetAxisFunc.
	/// </summary>
	bool Check_UICamera_GetAxisFunc(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICamera.GetAxisFunc), L, pos);
	}
	void Push_UICamera_GetAxisFunc(IntPtr L, UICamera.GetAxisFunc o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Wraps a Lua function as a parameterless UICamera.GetAnyKeyFunc that returns a bool.
    /// </summary>
    public UICamera.GetAnyKeyFunc UICamera_GetAnyKeyFunc(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // With a null func, the fallback returns false on every call.
            UICamera.GetAnyKeyFunc action = delegate() {return false;};
            return action;
        }

        if (!flag)
        {
            UICamera_GetAnyKeyFunc_Event target = new UICamera_GetAnyKeyFunc_Event(func);
            UICamera.GetAnyKeyFunc result = new UICamera.GetAnyKeyFunc(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // The self-carrying wrapper is used only when flag is true.
            UICamera_GetAnyKeyFunc_Event target = new UICamera_GetAnyKeyFunc_Event(func, self);
            UICamera.GetAnyKeyFunc result = new UICamera.GetAnyKeyFunc(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Type check for GetAnyKeyFunc, passing typeof of the nested delegate, L and pos through.
	/// </summary>
	bool Check_UICamera_GetAnyKeyFunc(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICamera.GetAnyKeyFunc), L, pos);
	}
	void Push_UICamera_GetAnyKeyFunc(IntPtr L, UICamera.GetAnyKeyFunc o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds a parameterless, void UICamera.OnScreenResize callback from a Lua function, using the
    /// usual null and flag selection.
    /// </summary>
    public UICamera.OnScreenResize UICamera_OnScreenResize(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // With no function, the fallback is an empty callback, so invoking it has no effect.
            UICamera.OnScreenResize action = delegate() {};
            return action;
        }

        if (!flag)
        {
            UICamera_OnScreenResize_Event target = new UICamera_OnScreenResize_Event(func);
            UICamera.OnScreenResize result = new UICamera.OnScreenResize(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // Bound to CallWithSelf so that self, stored in the wrapper, is available when the
            // callback fires.
            UICamera_OnScreenResize_Event target = new UICamera_OnScreenResize_Event(func, self);
            UICamera.OnScreenResize result = new UICamera.OnScreenResize(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	bool Check_UICamera_OnScreenResize(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICamera.OnScreenResize), L, pos);
	}
	/// <summary>
	/// Hands the OnScreenResize delegate to ToLua.Push for state L.
	/// </summary>
	void Push_UICamera_OnScreenResize(IntPtr L, UICamera.OnScreenResize o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Same construction as OnScreenResize, for the parameterless, void UICamera.OnCustomInput.
    /// </summary>
    public UICamera.OnCustomInput UICamera_OnCustomInput(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The no-op fallback takes no arguments and does nothing.
            UICamera.OnCustomInput action = delegate() {};
            return action;
        }

        if (!flag)
        {
            UICamera_OnCustomInput_Event target = new UICamera_OnCustomInput_Event(func);
            UICamera.OnCustomInput result = new UICamera.OnCustomInput(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // The flag-true path creates a separate wrapper holding both the function and self.
            UICamera_OnCustomInput_Event target = new UICamera_OnCustomInput_Event(func, self);
            UICamera.OnCustomInput result = new UICamera.OnCustomInput(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Checks the value at pos against UICamera.OnCustomInput.
	/// </summary>
	bool Check_UICamera_OnCustomInput(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICamera.OnCustomInput), L, pos);
	}
	void Push_UICamera_OnCustomInput(IntPtr L, UICamera.OnCustomInput o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds a UICamera.OnSchemeChange, another parameterless, void callback, from a Lua function.
    /// </summary>
    public UICamera.OnSchemeChange UICamera_OnSchemeChange(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            UICamera.OnSchemeChange action = delegate() {};
            return action;
        }

        if (!flag)
        {
            // A new wrapper is created on every call, so two factory calls with the same func
            // return delegates with distinct targets.
            UICamera_OnSchemeChange_Event target = new UICamera_OnSchemeChange_Event(func);
            UICamera.OnSchemeChange result = new UICamera.OnSchemeChange(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            UICamera_OnSchemeChange_Event target = new UICamera_OnSchemeChange_Event(func, self);
            UICamera.OnSchemeChange result = new UICamera.OnSchemeChange(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Type check for OnSchemeChange at index pos.
	/// </summary>
	bool Check_UICamera_OnSchemeChange(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICamera.OnSchemeChange), L, pos);
	}
	void Push_UICamera_OnSchemeChange(IntPtr L, UICamera.OnSchemeChange o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds a UICamera.VoidDelegate, which takes one GameObject and returns nothing, from a Lua
    /// function.
    /// </summary>
    public UICamera.VoidDelegate UICamera_VoidDelegate(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The fallback ignores its GameObject argument, so a null GameObject is accepted and
            // nothing happens.
            UICamera.VoidDelegate action = delegate(UnityEngine.GameObject param0) {};
            return action;
        }

        if (!flag)
        {
            UICamera_VoidDelegate_Event target = new UICamera_VoidDelegate_Event(func);
            UICamera.VoidDelegate result = new UICamera.VoidDelegate(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // The self branch binds CallWithSelf, mirroring the Call branch above it.
            UICamera_VoidDelegate_Event target = new UICamera_VoidDelegate_Event(func, self);
            UICamera.VoidDelegate result = new UICamera.VoidDelegate(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Reports whether the Lua value at pos matches VoidDelegate.
	/// </summary>
	bool Check_UICamera_VoidDelegate(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICamera.VoidDelegate), L, pos);
	}
	void Push_UICamera_VoidDelegate(IntPtr L, UICamera.VoidDelegate o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds a UICamera.BoolDelegate, which takes a GameObject and a bool and returns nothing.
    /// </summary>
    public UICamera.BoolDelegate UICamera_BoolDelegate(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The empty two-argument fallback discards both the GameObject and the bool.
            UICamera.BoolDelegate action = delegate(UnityEngine.GameObject param0, bool param1) {};
            return action;
        }

        if (!flag)
        {
            UICamera_BoolDelegate_Event target = new UICamera_BoolDelegate_Event(func);
            UICamera.BoolDelegate result = new UICamera.BoolDelegate(target.Call);
            // The Call method's MethodInfo is stored on the wrapper after the delegate is created
            // from it.
            target.method = result.Method;
            return result;
        }
        else
        {
            UICamera_BoolDelegate_Event target = new UICamera_BoolDelegate_Event(func, self);
            UICamera.BoolDelegate result = new UICamera.BoolDelegate(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Type check for BoolDelegate.
	/// </summary>
	bool Check_UICamera_BoolDelegate(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICamera.BoolDelegate), L, pos);
	}
	void Push_UICamera_BoolDelegate(IntPtr L, UICamera.BoolDelegate o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds a UICamera.FloatDelegate, which takes a GameObject and a float, with the same null
    /// and flag selection.
    /// </summary>
    public UICamera.FloatDelegate UICamera_FloatDelegate(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // Both arguments are ignored. Any float, including NaN or infinity, passes through
            // with no effect.
            UICamera.FloatDelegate action = delegate(UnityEngine.GameObject param0, float param1) {};
            return action;
        }

        if (!flag)
        {
            UICamera_FloatDelegate_Event target = new UICamera_FloatDelegate_Event(func);
            UICamera.FloatDelegate result = new UICamera.FloatDelegate(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            UICamera_FloatDelegate_Event target = new UICamera_FloatDelegate_Event(func, self);
            UICamera.FloatDelegate result = new UICamera.FloatDelegate(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Checks the value at pos against FloatDelegate.
	/// </summary>
	bool Check_UICamera_FloatDelegate(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICamera.FloatDelegate), L, pos);
	}
	void Push_UICamera_FloatDelegate(IntPtr L, UICamera.FloatDelegate o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds a UICamera.VectorDelegate, which takes a GameObject and a Vector2, from a Lua
    /// function.
    /// </summary>
    public UICamera.VectorDelegate UICamera_VectorDelegate(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The fallback takes the GameObject and the Vector2 and does nothing with them.
            UICamera.VectorDelegate action = delegate(UnityEngine.GameObject param0, UnityEngine.Vector2 param1) {};
            return action;
        }

        if (!flag)
        {
            UICamera_VectorDelegate_Event target = new UICamera_VectorDelegate_Event(func);
            UICamera.VectorDelegate result = new UICamera.VectorDelegate(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            UICamera_VectorDelegate_Event target = new UICamera_VectorDelegate_Event(func, self);
            UICamera.VectorDelegate result = new UICamera.VectorDelegate(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Type check for VectorDelegate at stack index pos.
	/// </summary>
	bool Check_UICamera_VectorDelegate(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICamera.VectorDelegate), L, pos);
	}
	void Push_UICamera_VectorDelegate(IntPtr L, UICamera.VectorDelegate o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds a UICamera.ObjectDelegate, which takes two GameObjects and returns nothing.
    /// </summary>
    public UICamera.ObjectDelegate UICamera_ObjectDelegate(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // Neither GameObject is read, so nulls in either position do not matter to the
            // fallback.
            UICamera.ObjectDelegate action = delegate(UnityEngine.GameObject param0, UnityEngine.GameObject param1) {};
            return action;
        }

        if (!flag)
        {
            UICamera_ObjectDelegate_Event target = new UICamera_ObjectDelegate_Event(func);
            UICamera.ObjectDelegate result = new UICamera.ObjectDelegate(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // With flag true, the wrapper carries self, and the delegate targets CallWithSelf.
            UICamera_ObjectDelegate_Event target = new UICamera_ObjectDelegate_Event(func, self);
            UICamera.ObjectDelegate result = new UICamera.ObjectDelegate(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Reports whether the Lua value at pos fits ObjectDelegate.
	/// </summary>
	bool Check_UICamera_ObjectDelegate(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICamera.ObjectDelegate), L, pos);
	}
	void Push_UICamera_ObjectDelegate(IntPtr L, UICamera.ObjectDelegate o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds a UICamera.KeyCodeDelegate, which takes a GameObject and a KeyCode, from a Lua
    /// function.
    /// </summary>
    public UICamera.KeyCodeDelegate UICamera_KeyCodeDelegate(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The empty fallback ignores both the object and the key.
            UICamera.KeyCodeDelegate action = delegate(UnityEngine.GameObject param0, UnityEngine.KeyCode param1) {};
            return action;
        }

        if (!flag)
        {
            UICamera_KeyCodeDelegate_Event target = new UICamera_KeyCodeDelegate_Event(func);
            UICamera.KeyCodeDelegate result = new UICamera.KeyCodeDelegate(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            UICamera_KeyCodeDelegate_Event target = new UICamera_KeyCodeDelegate_Event(func, self);
            UICamera.KeyCodeDelegate result = new UICamera.KeyCodeDelegate(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Type check for KeyCodeDelegate.
	/// </summary>
	bool Check_UICamera_KeyCodeDelegate(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICamera.KeyCodeDelegate), L, pos);
	}
	void Push_UICamera_KeyCodeDelegate(IntPtr L, UICamera.KeyCodeDelegate o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds a UICamera.MoveDelegate, which takes a single Vector2 and returns nothing.
    /// </summary>
    public UICamera.MoveDelegate UICamera_MoveDelegate(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The fallback drops the Vector2 without reading it.
            UICamera.MoveDelegate action = delegate(UnityEngine.Vector2 param0) {};
            return action;
        }

        if (!flag)
        {
            UICamera_MoveDelegate_Event target = new UICamera_MoveDelegate_Event(func);
            UICamera.MoveDelegate result = new UICamera.MoveDelegate(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            UICamera_MoveDelegate_Event target = new UICamera_MoveDelegate_Event(func, self);
            UICamera.MoveDelegate result = new UICamera.MoveDelegate(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Checks the value at pos against MoveDelegate.
	/// </summary>
	bool Check_UICamera_MoveDelegate(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICamera.MoveDelegate), L, pos);
	}
	void Push_UICamera_MoveDelegate(IntPtr L, UICamera.MoveDelegate o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds a parameterless UICamera.GetTouchCountCallback that returns an int, from a Lua
    /// function.
    /// </summary>
    public UICamera.GetTouchCountCallback UICamera_GetTouchCountCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // With no function, the fallback reports a count of zero on every call.
            UICamera.GetTouchCountCallback action = delegate() {return 0;};
            return action;
        }

        if (!flag)
        {
            UICamera_GetTouchCountCallback_Event target = new UICamera_GetTouchCountCallback_Event(func);
            UICamera.GetTouchCountCallback result = new UICamera.GetTouchCountCallback(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // The self-carrying wrapper is used when flag is true, with the same construction as
            // every other factory here.
            UICamera_GetTouchCountCallback_Event target = new UICamera_GetTouchCountCallback_Event(func, self);
            UICamera.GetTouchCountCallback result = new UICamera.GetTouchCountCallback(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Type check for GetTouchCountCallback.
	/// </summary>
	bool Check_UICamera_GetTouchCountCallback(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICamera.GetTouchCountCallback), L, pos);
	}
	void Push_UICamera_GetTouchCountCallback(IntPtr L, UICamera.GetTouchCountCallback o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds a UICamera.GetTouchCallback, which maps an int index to a reference-type result, from
    /// a Lua function.
    /// </summary>
    public UICamera.GetTouchCallback UICamera_GetTouchCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The fallback returns null for every index, whether negative, zero or large, so
            // callers using it must accept a null result.
            UICamera.GetTouchCallback action = delegate(int param0) {return null;};
            return action;
        }

        if (!flag)
        {
            UICamera_GetTouchCallback_Event target = new UICamera_GetTouchCallback_Event(func);
            // The non-self wrapper's Call becomes the delegate's target.
            UICamera.GetTouchCallback result = new UICamera.GetTouchCallback(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            UICamera_GetTouchCallback_Event target = new UICamera_GetTouchCallback_Event(func, self);
            UICamera.GetTouchCallback result = new UICamera.GetTouchCallback(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Reports whether the value at pos matches GetTouchCallback.
	/// </summary>
	bool Check_UICamera_GetTouchCallback(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICamera.GetTouchCallback), L, pos);
	}
	void Push_UICamera_GetTouchCallback(IntPtr L, UICamera.GetTouchCallback o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds an Action over UnityEngine.WWW from a Lua function, using the same null and flag
    /// selection.
    /// </summary>
    public System.Action<UnityEngine.WWW> System_Action_UnityEngine_WWW(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The fallback accepts the WWW object and does nothing with it.
            System.Action<UnityEngine.WWW> action = delegate(UnityEngine.WWW param0) {};
            return action;
        }

        if (!flag)
        {
            System_Action_UnityEngine_WWW_Event target = new System_Action_UnityEngine_WWW_Event(func);
            System.Action<UnityEngine.WWW> result = new System.Action<UnityEngine.WWW>(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // The self branch keeps the table alongside the function for CallWithSelf.
            System_Action_UnityEngine_WWW_Event target = new System_Action_UnityEngine_WWW_Event(func, self);
            System.Action<UnityEngine.WWW> result = new System.Action<UnityEngine.WWW>(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	bool Check_System_Action_UnityEngine_WWW(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.WWW>), L, pos);
	}
	void Push_System_Action_UnityEngine_WWW(IntPtr L, System.Action<UnityEngine.WWW> o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds an Action&lt;float&gt; from a Lua function.
    /// </summary>
    public System.Action<float> System_Action_float(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The fallback ignores the float it is given.
            System.Action<float> action = delegate(float param0) {};
            return action;
        }

        if (!flag)
        {
            System_Action_float_Event target = new System_Action_float_Event(func);
            System.Action<float> result = new System.Action<float>(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            System_Action_float_Event target = new System_Action_float_Event(func, self);
            // CallWithSelf becomes the target, and its MethodInfo is stored on the wrapper on the
            // next line.
            System.Action<float> result = new System.Action<float>(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Checks the value at pos against Action&lt;float&gt;.
	/// </summary>
	bool Check_System_Action_float(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(System.Action<float>), L, pos);
	}
	void Push_System_Action_float(IntPtr L, System.Action<float> o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds a parameterless, void SpringPanel.OnFinished from a Lua function.
    /// </summary>
    public SpringPanel.OnFinished SpringPanel_OnFinished(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // With a null func, the fallback completes immediately with no effect.
            SpringPanel.OnFinished action = delegate() {};
            return action;
        }

        if (!flag)
        {
            SpringPanel_OnFinished_Event target = new SpringPanel_OnFinished_Event(func);
            SpringPanel.OnFinished result = new SpringPanel.OnFinished(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // When flag is true, the wrapper receives both func and self.
            SpringPanel_OnFinished_Event target = new SpringPanel_OnFinished_Event(func, self);
            SpringPanel.OnFinished result = new SpringPanel.OnFinished(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Type check for SpringPanel.OnFinished.
	/// </summary>
	bool Check_SpringPanel_OnFinished(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(SpringPanel.OnFinished), L, pos);
	}
	void Push_SpringPanel_OnFinished(IntPtr L, SpringPanel.OnFinished o)
	{
		ToLua.Push(L, o);
	}
    /// <summary>
    /// Builds a UICenterOnChild.OnCenterCallback, which takes one GameObject and returns nothing,
    /// from a Lua function.
    /// </summary>
    public UICenterOnChild.OnCenterCallback UICenterOnChild_OnCenterCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // The fallback ignores the GameObject, so a null argument is harmless.
            UICenterOnChild.OnCenterCallback action = delegate(UnityEngine.GameObject param0) {};
            return action;
        }

        if (!flag)
        {
            UICenterOnChild_OnCenterCallback_Event target = new UICenterOnChild_OnCenterCallback_Event(func);
            UICenterOnChild.OnCenterCallback result = new UICenterOnChild.OnCenterCallback(target.Call);
            target.method = result.Method;
            return result;
        }
        else
        {
            // The self-carrying wrapper is created only on the flag-true path, as in every other
            // factory in this class.
            UICenterOnChild_OnCenterCallback_Event target = new UICenterOnChild_OnCenterCallback_Event(func, self);
            UICenterOnChild.OnCenterCallback result = new UICenterOnChild.OnCenterCallback(target.CallWithSelf);
            target.method = result.Method;
            return result;
        }
    }
	/// <summary>
	/// Checks the value at pos against OnCenterCallback.
	/// </summary>
	bool Check_UICenterOnChild_OnCenterCallback(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UICenterOnChild.OnCenterCallback), L, pos);
	}
	/// <summary>
	/// Sends the OnCenterCallback delegate to ToLua.Push for state L, unchanged.
	/// </summary>
	void Push_UICenterOnChild_OnCenterCallback(IntPtr L, UICenterOnChild.OnCenterCallback o)
	{
		ToLua.Push(L, o);
	}
}
