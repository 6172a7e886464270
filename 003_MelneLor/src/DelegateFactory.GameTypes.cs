/*
 * Turns Lua functions into typed CLR delegates and supplies, for each supported delegate type, a
 * stack type check and a push helper. The supported types are Action, Comparison and Predicate
 * over byte and several game types, plus two callback delegate types, one of which takes no
 * argument. Each factory method takes three paths: a null function yields a harmless default
 * delegate; otherwise a per-type wrapper is built around the Lua function, optionally with a self
 * table, and the delegate is bound to the wrapper's Call or CallWithSelf method. Check methods ask
 * TypeChecker whether the Lua value at a stack position fits the delegate type, and Push methods
 * hand a delegate back to Lua through ToLua.Push.
 */
using System;
using LuaInterface;
using UnityEngine;

public partial class DelegateFactory {

    // Action begin

    #region Action<byte>
    public System.Action<System.Byte> System_Action_byte(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // The null test comes before the flag test, so a null function always gets the default
        // delegate even when flag is true, and self is then ignored.
        if (func == null) {
            // Default for a missing Lua function: it accepts the byte and does nothing, so callers
            // can invoke the result without a null check.
            return (param0) => { };
        }
        else if (!flag) {
            // flag false: the wrapper is built from the function alone, and the delegate is bound
            // to its Call method. Each call builds a new wrapper, so two delegates made from the
            // same function have different targets and are not equal; removing one with -= using
            // the other will not match.
            System_Action_byte_Event target = new System_Action_byte_Event(func);
            // The delegate's target is the wrapper instance, so invoking it with a byte, e.g.
            // obj(7), runs target.Call(7), which forwards to the wrapped Lua function.
            Action<System.Byte> obj = new Action<System.Byte>(target.Call);
            // Stores the MethodInfo the delegate is bound to (here Call) on the wrapper, so the
            // wrapper records which of its two entry points is in use.
            target.method = obj.Method;
            return obj;
        }
        else {
            // flag true: the wrapper also receives the self table, and the delegate is bound to
            // CallWithSelf rather than Call; this path is chosen only when func is non-null.
            System_Action_byte_Event target = new System_Action_byte_Event(func, self);
            // Same binding as the flag-false path, except the entry point is CallWithSelf, so
            // target.method below records CallWithSelf.
            Action<System.Byte> obj = new Action<System.Byte>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    /// <summary>
    /// Reports whether the Lua value at stack index pos can stand for an Action&lt;byte&gt;; the
    /// decision is made entirely by TypeChecker.CheckDelegateType with this exact closed generic
    /// type.
    /// </summary>
    bool Check_System_Action_byte(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Action<System.Byte>), L, pos);
    }

    /// <summary>
    /// Pushes an existing Action&lt;byte&gt; onto the Lua stack of state L through the general
    /// ToLua.Push overload; no wrapping is done here.
    /// </summary>
    void Push_System_Action_byte(IntPtr L, System.Action<System.Byte> o) {
        ToLua.Push(L, o);
    }
    #endregion

    // Action end

    // Comparison begin

    #region Comparison<byte>
    public System.Comparison<System.Byte> System_Comparison_byte(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // Factory for Comparison<byte>, following the same three paths as the Action factory above
        // with a two-argument delegate.
        if (func == null) {
            // Default comparer returns 0 for every pair, reporting all bytes as equal, e.g.
            // comparing 3 with 9 gives 0 instead of a negative number; a sort using it has no
            // ordering to follow.
            return (param0, param1) => 0;
        }
        else if (!flag) {
            // Without self, invoking the result as obj(a, b) runs target.Call(a, b), and the int
            // that Call returns becomes the comparison result.
            System_Comparison_byte_Event target = new System_Comparison_byte_Event(func);
            Comparison<System.Byte> obj = new Comparison<System.Byte>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Comparison_byte_Event target = new System_Comparison_byte_Event(func, self);
            Comparison<System.Byte> obj = new Comparison<System.Byte>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    /// <summary>
    /// Type check for Comparison&lt;byte&gt; at stack index pos; it accepts or rejects on the
    /// delegate type alone.
    /// </summary>
    bool Check_System_Comparison_byte(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Comparison<System.Byte>), L, pos);
    }

    void Push_System_Comparison_byte(IntPtr L, System.Comparison<System.Byte> o) {
        ToLua.Push(L, o);
    }
    #endregion

    // Comparison end

    // Predicate begin

    #region Predicate<HeroFightResult>
    public System.Predicate<HeroFightResult> System_Predicate_HeroFightResult(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // Predicate over HeroFightResult built from a Lua function; the branch order and wrapper
        // handling match the factories above.
        if (func == null) {
            // Default predicate answers false for every item, so a Find or FindAll on a list
            // matches nothing: FindAll gives an empty list and Find gives null for a reference
            // type or the default value otherwise.
            return (param0) => false;
        }
        else if (!flag) {
            // The wrapper type is specific to Predicate<HeroFightResult>; its Call must return
            // bool to bind to this delegate type.
            System_Predicate_HeroFightResult_Event target = new System_Predicate_HeroFightResult_Event(func);
            Predicate<HeroFightResult> obj = new Predicate<HeroFightResult>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            // With flag set, the self table is stored on the wrapper next to the function and the
            // delegate goes through CallWithSelf.
            System_Predicate_HeroFightResult_Event target = new System_Predicate_HeroFightResult_Event(func, self);
            Predicate<HeroFightResult> obj = new Predicate<HeroFightResult>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    /// <summary>
    /// Checks that the value at pos fits Predicate&lt;HeroFightResult&gt;; delegates of another
    /// parameter type are judged by TypeChecker, not here.
    /// </summary>
    bool Check_System_Predicate_HeroFightResult(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Predicate<HeroFightResult>), L, pos);
    }

    /// <summary>
    /// Hands a Predicate&lt;HeroFightResult&gt; to Lua unchanged through ToLua.Push.
    /// </summary>
    void Push_System_Predicate_HeroFightResult(IntPtr L, System.Predicate<HeroFightResult> o) {
        ToLua.Push(L, o);
    }
    #endregion

    #region Predicate<ArmySquareInfo>
    /// <summary>
    /// Predicate over ArmySquareInfo; a null func gives an always-false test, otherwise a new
    /// wrapper is made on each call.
    /// </summary>
    public System.Predicate<ArmySquareInfo> System_Predicate_ArmySquareInfo(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // The null check runs first, so flag has no effect when there is no Lua function.
        if (func == null) {
            return (param0) => false;
        }
        else if (!flag) {
            System_Predicate_ArmySquareInfo_Event target = new System_Predicate_ArmySquareInfo_Event(func);
            Predicate<ArmySquareInfo> obj = new Predicate<ArmySquareInfo>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Predicate_ArmySquareInfo_Event target = new System_Predicate_ArmySquareInfo_Event(func, self);
            Predicate<ArmySquareInfo> obj = new Predicate<ArmySquareInfo>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    /// <summary>
    /// Stack check for Predicate&lt;ArmySquareInfo&gt;, used to see whether an argument at pos can
    /// be converted to this delegate type.
    /// </summary>
    bool Check_System_Predicate_ArmySquareInfo(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Predicate<ArmySquareInfo>), L, pos);
    }

    void Push_System_Predicate_ArmySquareInfo(IntPtr L, System.Predicate<ArmySquareInfo> o) {
        ToLua.Push(L, o);
    }
    #endregion

    #region Predicate<ArmySquareStageRecover>
    /// <summary>
    /// Predicate over ArmySquareStageRecover, built with the same null, no-self and with-self
    /// branches.
    /// </summary>
    public System.Predicate<ArmySquareStageRecover> System_Predicate_ArmySquareStageRecover(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null) {
            return (param0) => false;
        }
        else if (!flag) {
            System_Predicate_ArmySquareStageRecover_Event target = new System_Predicate_ArmySquareStageRecover_Event(func);
            Predicate<ArmySquareStageRecover> obj = new Predicate<ArmySquareStageRecover>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Predicate_ArmySquareStageRecover_Event target = new System_Predicate_ArmySquareStageRecover_Event(func, self);
            Predicate<ArmySquareStageRecover> obj = new Predicate<ArmySquareStageRecover>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    /// <summary>
    /// Matches the value at pos against Predicate&lt;ArmySquareStageRecover&gt; only; it does not
    /// check Action or Comparison forms of the same type.
    /// </summary>
    bool Check_System_Predicate_ArmySquareStageRecover(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Predicate<ArmySquareStageRecover>), L, pos);
    }

    void Push_System_Predicate_ArmySquareStageRecover(IntPtr L, System.Predicate<ArmySquareStageRecover> o) {
        ToLua.Push(L, o);
    }
    #endregion

    // Predicate end
    
    // Action begin

    #region Action<HeroFightResult>
    public System.Action<HeroFightResult> System_Action_HeroFightResult(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // Action over HeroFightResult; each non-null call allocates a fresh wrapper and delegate,
        // so callers that must unsubscribe later need to keep the returned instance.
        if (func == null) {
            return (param0) => { };
        }
        else if (!flag) {
            System_Action_HeroFightResult_Event target = new System_Action_HeroFightResult_Event(func);
            Action<HeroFightResult> obj = new Action<HeroFightResult>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Action_HeroFightResult_Event target = new System_Action_HeroFightResult_Event(func, self);
            Action<HeroFightResult> obj = new Action<HeroFightResult>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    /// <summary>
    /// Type check for Action&lt;HeroFightResult&gt; at the given stack position.
    /// </summary>
    bool Check_System_Action_HeroFightResult(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Action<HeroFightResult>), L, pos);
    }

    void Push_System_Action_HeroFightResult(IntPtr L, System.Action<HeroFightResult> o) {
        ToLua.Push(L, o);
    }
    #endregion

    #region Action<ArmySquareInfo>
    /// <summary>
    /// Action over ArmySquareInfo; the null path returns a do-nothing lambda, the other paths bind
    /// Call or CallWithSelf on a new wrapper.
    /// </summary>
    public System.Action<ArmySquareInfo> System_Action_ArmySquareInfo(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null) {
            return (param0) => { };
        }
        else if (!flag) {
            System_Action_ArmySquareInfo_Event target = new System_Action_ArmySquareInfo_Event(func);
            Action<ArmySquareInfo> obj = new Action<ArmySquareInfo>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Action_ArmySquareInfo_Event target = new System_Action_ArmySquareInfo_Event(func, self);
            Action<ArmySquareInfo> obj = new Action<ArmySquareInfo>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    bool Check_System_Action_ArmySquareInfo(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Action<ArmySquareInfo>), L, pos);
    }

    void Push_System_Action_ArmySquareInfo(IntPtr L, System.Action<ArmySquareInfo> o) {
        ToLua.Push(L, o);
    }
    #endregion

    #region Action<ArmySquareStageRecover>
    /// <summary>
    /// Action over ArmySquareStageRecover, same structure; target.method always records the entry
    /// point the delegate uses.
    /// </summary>
    public System.Action<ArmySquareStageRecover> System_Action_ArmySquareStageRecover(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null) {
            return (param0) => { };
        }
        else if (!flag) {
            System_Action_ArmySquareStageRecover_Event target = new System_Action_ArmySquareStageRecover_Event(func);
            Action<ArmySquareStageRecover> obj = new Action<ArmySquareStageRecover>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Action_ArmySquareStageRecover_Event target = new System_Action_ArmySquareStageRecover_Event(func, self);
            Action<ArmySquareStageRecover> obj = new Action<ArmySquareStageRecover>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    bool Check_System_Action_ArmySquareStageRecover(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Action<ArmySquareStageRecover>), L, pos);
    }

    void Push_System_Action_ArmySquareStageRecover(IntPtr L, System.Action<ArmySquareStageRecover> o) {
        ToLua.Push(L, o);
    }
    #endregion
    
    // Action end

    // Comparison begin

    #region Comparison<HeroFightResult>
    public System.Comparison<HeroFightResult> System_Comparison_HeroFightResult(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // Comparison over HeroFightResult, using the same three-way construction as the byte
        // comparer above.
        if (func == null) {
            // A missing Lua comparer yields a constant 0 result, so any two HeroFightResult values
            // are reported equal rather than causing an error.
            return (param0, param1) => 0;
        }
        else if (!flag) {
            System_Comparison_HeroFightResult_Event target = new System_Comparison_HeroFightResult_Event(func);
            Comparison<HeroFightResult> obj = new Comparison<HeroFightResult>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Comparison_HeroFightResult_Event target = new System_Comparison_HeroFightResult_Event(func, self);
            Comparison<HeroFightResult> obj = new Comparison<HeroFightResult>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    bool Check_System_Comparison_HeroFightResult(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Comparison<HeroFightResult>), L, pos);
    }

    void Push_System_Comparison_HeroFightResult(IntPtr L, System.Comparison<HeroFightResult> o) {
        ToLua.Push(L, o);
    }
    #endregion

    #region Comparison<ArmySquareInfo>
    /// <summary>
    /// Comparison over ArmySquareInfo; with flag false, obj(x, y) runs target.Call(x, y), with flag
    /// true it runs target.CallWithSelf(x, y).
    /// </summary>
    public System.Comparison<ArmySquareInfo> System_Comparison_ArmySquareInfo(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null) {
            return (param0, param1) => 0;
        }
        else if (!flag) {
            System_Comparison_ArmySquareInfo_Event target = new System_Comparison_ArmySquareInfo_Event(func);
            Comparison<ArmySquareInfo> obj = new Comparison<ArmySquareInfo>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Comparison_ArmySquareInfo_Event target = new System_Comparison_ArmySquareInfo_Event(func, self);
            Comparison<ArmySquareInfo> obj = new Comparison<ArmySquareInfo>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    bool Check_System_Comparison_ArmySquareInfo(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Comparison<ArmySquareInfo>), L, pos);
    }

    void Push_System_Comparison_ArmySquareInfo(IntPtr L, System.Comparison<ArmySquareInfo> o) {
        ToLua.Push(L, o);
    }
    #endregion

    #region Comparison<ArmySquareStageRecover>
    /// <summary>
    /// Comparison over ArmySquareStageRecover, built the same way; the returned int carries
    /// whatever Call or CallWithSelf returns.
    /// </summary>
    public System.Comparison<ArmySquareStageRecover> System_Comparison_ArmySquareStageRecover(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null) {
            return (param0, param1) => 0;
        }
        else if (!flag) {
            System_Comparison_ArmySquareStageRecover_Event target = new System_Comparison_ArmySquareStageRecover_Event(func);
            Comparison<ArmySquareStageRecover> obj = new Comparison<ArmySquareStageRecover>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Comparison_ArmySquareStageRecover_Event target = new System_Comparison_ArmySquareStageRecover_Event(func, self);
            Comparison<ArmySquareStageRecover> obj = new Comparison<ArmySquareStageRecover>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    bool Check_System_Comparison_ArmySquareStageRecover(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Comparison<ArmySquareStageRecover>), L, pos);
    }

    void Push_System_Comparison_ArmySquareStageRecover(IntPtr L, System.Comparison<ArmySquareStageRecover> o) {
        ToLua.Push(L, o);
    }
    #endregion
    
    // Comparison end

    // DelegateLuaDefined begin
    #region UIProgressBar.OnDragFinished
    public UIProgressBar.OnDragFinished UIProgressBar_OnDragFinished(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        // Factory for the parameterless UIProgressBar.OnDragFinished delegate type; apart from
        // taking no arguments, its branches match the generic ones.
        if (func == null) {
            // Because the delegate type takes no parameters, the default is an empty parameterless
            // lambda instead of one that takes param0.
            return () => { };
        }
        else if (!flag) {
            UIProgressBar_OnDragFinished_Event target = new UIProgressBar_OnDragFinished_Event(func);
            UIProgressBar.OnDragFinished obj = new UIProgressBar.OnDragFinished(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            UIProgressBar_OnDragFinished_Event target = new UIProgressBar_OnDragFinished_Event(func, self);
            UIProgressBar.OnDragFinished obj = new UIProgressBar.OnDragFinished(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    /// <summary>
    /// Checks the value at pos against UIProgressBar.OnDragFinished, a nested delegate type rather
    /// than a generic System one.
    /// </summary>
    bool Check_UIProgressBar_OnDragFinished(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(UIProgressBar.OnDragFinished), L, pos);
    }

    void Push_UIProgressBar_OnDragFinished(IntPtr L, UIProgressBar.OnDragFinished o) {
        ToLua.Push(L, o);
    }
    #endregion
    #region System.Predicate<LM_Skip>
    /// <summary>
    /// Predicate over LM_Skip; a null func yields false for every item, otherwise a wrapper is
    /// bound as in the other predicate factories.
    /// </summary>
    public System.Predicate<LM_Skip> System_Predicate_LM_Skip(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null) {
            // The default lambda takes one argument and returns false, matching the Predicate
            // signature.
            return (param0) => false;
        }
        else if (!flag) {
            System_Predicate_LM_Skip_Event target = new System_Predicate_LM_Skip_Event(func);
            Predicate<LM_Skip> obj = new Predicate<LM_Skip>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Predicate_LM_Skip_Event target = new System_Predicate_LM_Skip_Event(func, self);
            Predicate<LM_Skip> obj = new Predicate<LM_Skip>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    bool Check_System_Predicate_LM_Skip(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Predicate<LM_Skip>), L, pos);
    }

    void Push_System_Predicate_LM_Skip(IntPtr L, System.Predicate<LM_Skip> o) {
        ToLua.Push(L, o);
    }
    #endregion
    #region System.Action<LM_Skip>
    /// <summary>
    /// Action over LM_Skip, with the same null, no-self and with-self branches and a do-nothing
    /// default.
    /// </summary>
    public System.Action<LM_Skip> System_Action_LM_Skip(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null) {
            return (param0) => { };
        }
        else if (!flag) {
            System_Action_LM_Skip_Event target = new System_Action_LM_Skip_Event(func);
            Action<LM_Skip> obj = new Action<LM_Skip>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Action_LM_Skip_Event target = new System_Action_LM_Skip_Event(func, self);
            Action<LM_Skip> obj = new Action<LM_Skip>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    bool Check_System_Action_LM_Skip(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Action<LM_Skip>), L, pos);
    }

    void Push_System_Action_LM_Skip(IntPtr L, System.Action<LM_Skip> o) {
        ToLua.Push(L, o);
    }
    #endregion
    #region System.Comparison<LM_Skip>
    /// <summary>
    /// Comparison over LM_Skip; the default returns 0 for every pair, and the other paths forward
    /// both items to the wrapper.
    /// </summary>
    public System.Comparison<LM_Skip> System_Comparison_LM_Skip(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null) {
            return (param0, param1) => 0;
        }
        else if (!flag) {
            System_Comparison_LM_Skip_Event target = new System_Comparison_LM_Skip_Event(func);
            Comparison<LM_Skip> obj = new Comparison<LM_Skip>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Comparison_LM_Skip_Event target = new System_Comparison_LM_Skip_Event(func, self);
            Comparison<LM_Skip> obj = new Comparison<LM_Skip>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    bool Check_System_Comparison_LM_Skip(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Comparison<LM_Skip>), L, pos);
    }

    void Push_System_Comparison_LM_Skip(IntPtr L, System.Comparison<LM_Skip> o) {
        ToLua.Push(L, o);
    }
    #endregion
    #region OnServerListUpdateFinished
    /// <summary>
    /// Factory for the OnServerListUpdateFinished delegate type. Its default lambda, (param0) =&gt;
    /// false, compiles only if the type takes one parameter and returns bool, so a missing Lua
    /// handler answers false.
    /// </summary>
    public OnServerListUpdateFinished OnServerListUpdateFinished(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null) {
            // The same false default used for the predicates; any caller that branches on this
            // result takes its false path when no Lua function was supplied.
            return (param0) => false;
        }
        else if (!flag) {
            OnServerListUpdateFinished_Event target = new OnServerListUpdateFinished_Event(func);
            OnServerListUpdateFinished obj = new OnServerListUpdateFinished(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            OnServerListUpdateFinished_Event target = new OnServerListUpdateFinished_Event(func, self);
            OnServerListUpdateFinished obj = new OnServerListUpdateFinished(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    bool Check_OnServerListUpdateFinished(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(OnServerListUpdateFinished), L, pos);
    }

    void Push_OnServerListUpdateFinished(IntPtr L, OnServerListUpdateFinished o) {
        ToLua.Push(L, o);
    }
    #endregion
    #region UnityEngine.AndroidJavaRunnable
    /// <summary>
    /// Factory for UnityEngine.AndroidJavaRunnable, a parameterless delegate type; a null func
    /// gives an empty runnable, otherwise it follows the same wrapper paths.
    /// </summary>
    public UnityEngine.AndroidJavaRunnable UnityEngine_AndroidJavaRunnable(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null) {
            // Parameterless no-op default, so running the result without a Lua function has no
            // effect.
            return () => { };
        }
        else if (!flag) {
            UnityEngine_AndroidJavaRunnable_Event target = new UnityEngine_AndroidJavaRunnable_Event(func);
            UnityEngine.AndroidJavaRunnable obj = new UnityEngine.AndroidJavaRunnable(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            UnityEngine_AndroidJavaRunnable_Event target = new UnityEngine_AndroidJavaRunnable_Event(func, self);
            UnityEngine.AndroidJavaRunnable obj = new UnityEngine.AndroidJavaRunnable(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    bool Check_UnityEngine_AndroidJavaRunnable(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(UnityEngine.AndroidJavaRunnable), L, pos);
    }

    void Push_UnityEngine_AndroidJavaRunnable(IntPtr L, UnityEngine.AndroidJavaRunnable o) {
        ToLua.Push(L, o);
    }
    #endregion
    #region System.Predicate<UnityEngine.jvalue>
    /// <summary>
    /// Predicate over UnityEngine.jvalue; each jvalue passed in goes to the wrapper's Call or
    /// CallWithSelf, and the default answers false.
    /// </summary>
    public System.Predicate<UnityEngine.jvalue> System_Predicate_UnityEngine_jvalue(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null) {
            return (param0) => false;
        }
        else if (!flag) {
            System_Predicate_UnityEngine_jvalue_Event target = new System_Predicate_UnityEngine_jvalue_Event(func);
            Predicate<UnityEngine.jvalue> obj = new Predicate<UnityEngine.jvalue>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Predicate_UnityEngine_jvalue_Event target = new System_Predicate_UnityEngine_jvalue_Event(func, self);
            Predicate<UnityEngine.jvalue> obj = new Predicate<UnityEngine.jvalue>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    bool Check_System_Predicate_UnityEngine_jvalue(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Predicate<UnityEngine.jvalue>), L, pos);
    }

    void Push_System_Predicate_UnityEngine_jvalue(IntPtr L, System.Predicate<UnityEngine.jvalue> o) {
        ToLua.Push(L, o);
    }
    #endregion
    #region System.Action<UnityEngine.jvalue>
    /// <summary>
    /// Action over UnityEngine.jvalue, built the same way, with a do-nothing default for a null
    /// function.
    /// </summary>
    public System.Action<UnityEngine.jvalue> System_Action_UnityEngine_jvalue(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null) {
            return (param0) => { };
        }
        else if (!flag) {
            System_Action_UnityEngine_jvalue_Event target = new System_Action_UnityEngine_jvalue_Event(func);
            Action<UnityEngine.jvalue> obj = new Action<UnityEngine.jvalue>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Action_UnityEngine_jvalue_Event target = new System_Action_UnityEngine_jvalue_Event(func, self);
            Action<UnityEngine.jvalue> obj = new Action<UnityEngine.jvalue>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    bool Check_System_Action_UnityEngine_jvalue(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.jvalue>), L, pos);
    }

    void Push_System_Action_UnityEngine_jvalue(IntPtr L, System.Action<UnityEngine.jvalue> o) {
        ToLua.Push(L, o);
    }
    #endregion
    #region System.Comparison<UnityEngine.jvalue>
    /// <summary>
    /// Comparison over UnityEngine.jvalue; the default reports every pair equal by returning 0.
    /// </summary>
    public System.Comparison<UnityEngine.jvalue> System_Comparison_UnityEngine_jvalue(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null) {
            return (param0, param1) => 0;
        }
        else if (!flag) {
            System_Comparison_UnityEngine_jvalue_Event target = new System_Comparison_UnityEngine_jvalue_Event(func);
            Comparison<UnityEngine.jvalue> obj = new Comparison<UnityEngine.jvalue>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Comparison_UnityEngine_jvalue_Event target = new System_Comparison_UnityEngine_jvalue_Event(func, self);
            Comparison<UnityEngine.jvalue> obj = new Comparison<UnityEngine.jvalue>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    bool Check_System_Comparison_UnityEngine_jvalue(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Comparison<UnityEngine.jvalue>), L, pos);
    }

    void Push_System_Comparison_UnityEngine_jvalue(IntPtr L, System.Comparison<UnityEngine.jvalue> o) {
        ToLua.Push(L, o);
    }
    #endregion
    #region System.Predicate<QKSDKUtils.QKSDKGameData>
    /// <summary>
    /// Predicate over QKSDKUtils.QKSDKGameData, a nested type; it uses the same branches and false
    /// default as the other predicate factories.
    /// </summary>
    public System.Predicate<QKSDKUtils.QKSDKGameData> System_Predicate_QKSDKUtils_QKSDKGameData(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag)
    {
        if (func == null) {
            return (param0) => false;
        }
        else if (!flag) {
            System_Predicate_QKSDKUtils_QKSDKGameData_Event target = new System_Predicate_QKSDKUtils_QKSDKGameData_Event(func);
            Predicate<QKSDKUtils.QKSDKGameData> obj = new Predicate<QKSDKUtils.QKSDKGameData>(target.Call);
            target.method = obj.Method;
            return obj;
        }
        else {
            System_Predicate_QKSDKUtils_QKSDKGameData_Event target = new System_Predicate_QKSDKUtils_QKSDKGameData_Event(func, self);
            Predicate<QKSDKUtils.QKSDKGameData> obj = new Predicate<QKSDKUtils.QKSDKGameData>(target.CallWithSelf);
            target.method = obj.Method;
            return obj;
        }
    }

    /// <summary>
    /// Stack check for Predicate&lt;QKSDKUtils.QKSDKGameData&gt;, passing the closed generic type
    /// to TypeChecker.CheckDelegateType like the other check helpers.
    /// </summary>
    bool Check_System_Predicate_QKSDKUtils_QKSDKGameData(IntPtr L, int pos) {
        return TypeChecker.CheckDelegateType(typeof(System.Predicate<QKSDKUtils.QKSDKGameData>), L, pos);
    }
    #endregion
    // DelegateLuaDefined end
}
