/*
 * Wraps Lua functions so they can be invoked through C# delegate shapes: Action, Comparison, Func,
 * AsyncCallback and Predicate, each for specific argument types. Every nested class inherits the
 * Lua function and an optional self table from LuaDelegate. Its Call method runs one protected
 * call: BeginPCall, push each argument in declaration order, PCall, read any return value, then
 * EndPCall. CallWithSelf follows the same sequence but first pushes the stored self table, so the
 * Lua function receives it as its first parameter. The push method depends on the argument type:
 * PushObject, Push, PushSealed or PushValue.
 */
using System;
using UnityEngine;
using LuaInterface;

public partial class DelegateFactory 
{
    /// <summary>
    /// Wrapper for an Action taking one ArmySquareStageRecover. Its argument goes through
    /// PushObject, the same push these wrappers use for FightNpcEvent, HeroFightResult, LM_Skip,
    /// Wnd, QKSDKUtils.QKSDKGameData, ArmySquareInfo and IAsyncResult.
    /// </summary>
    private class System_Action_ArmySquareStageRecover_Event : LuaInterface.LuaDelegate {
        /// <summary>
        /// This constructor hands only the function to the base. CallWithSelf pushes base.self, and
        /// here only the two-argument constructor below supplies that table.
        /// </summary>
        public System_Action_ArmySquareStageRecover_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_ArmySquareStageRecover_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(ArmySquareStageRecover param0) {
            // BeginPCall opens the protected call and must come before any push. Values pushed
            // after it become the Lua function's arguments, left to right in push order.
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            // Each BeginPCall in these wrappers is paired with exactly one EndPCall after PCall.
            // Keep that pairing if steps are added or moved.
            func.EndPCall();
        }
        public void CallWithSelf(ArmySquareStageRecover param0) {
            func.BeginPCall();
            // Self is pushed before the event argument so it fills the first Lua parameter, the
            // slot a colon-defined Lua function calls self. If the two pushes were swapped, the
            // Lua side would receive the argument as self and the table as its first declared
            // parameter.
            func.Push(base.self);
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper for a single byte. Like char, int, float, string and Vector3 in this file,
    /// the byte uses the plain Push overload rather than PushObject.
    /// </summary>
    private class System_Action_byte_Event : LuaInterface.LuaDelegate {
        public System_Action_byte_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_byte_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(byte param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(byte param0) {
            func.BeginPCall();
            // Self first, then the byte. A Lua method declared as function t:f(b) therefore sees t
            // as self and the byte as b.
            func.Push(base.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper for a single char. Its layout matches the byte wrapper above; only the
    /// parameter type differs.
    /// </summary>
    private class System_Action_char_Event : LuaInterface.LuaDelegate {
        public System_Action_char_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_char_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(char param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(char param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Wrapper for a System.Action with no arguments and no result.
    /// </summary>
    private class System_Action_Event : LuaInterface.LuaDelegate {
        public System_Action_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call() {
            // With nothing to push and nothing to read back, the whole call collapses to a single
            // LuaFunction.Call, unlike the explicit BeginPCall/PCall/EndPCall sequence the other
            // wrappers write out.
            func.Call();
        }
        /// <summary>
        /// The self table must be pushed between BeginPCall and PCall, so this path cannot use the
        /// one-call shortcut and spells out the full sequence.
        /// </summary>
        public void CallWithSelf() {
            func.BeginPCall();
            func.Push(base.self);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper for one FightNpcEvent, pushed with PushObject in both call paths.
    /// </summary>
    private class System_Action_FightNpcEvent_Event : LuaInterface.LuaDelegate {
        public System_Action_FightNpcEvent_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_FightNpcEvent_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(FightNpcEvent param0) {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(FightNpcEvent param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper for one float, pushed with the plain Push overload.
    /// </summary>
    private class System_Action_float_Event : LuaInterface.LuaDelegate {
        public System_Action_float_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_float_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(float param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(float param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper for one GuildFort. Unlike the other non-primitive game types here, GuildFort
    /// is passed through Push rather than PushObject. The Comparison and Predicate wrappers for
    /// GuildFort below use the same call, so change them together.
    /// </summary>
    private class System_Action_GuildFort_Event : LuaInterface.LuaDelegate {
        public System_Action_GuildFort_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_GuildFort_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(GuildFort param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(GuildFort param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper for one HeroFightResult, pushed with PushObject.
    /// </summary>
    private class System_Action_HeroFightResult_Event : LuaInterface.LuaDelegate {
        public System_Action_HeroFightResult_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_HeroFightResult_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(HeroFightResult param0) {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(HeroFightResult param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper for one int, pushed with the plain Push overload.
    /// </summary>
    private class System_Action_int_Event : LuaInterface.LuaDelegate {
        public System_Action_int_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_int_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(int param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(int param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper for one LM_Skip, pushed with PushObject.
    /// </summary>
    private class System_Action_LM_Skip_Event : LuaInterface.LuaDelegate {
        public System_Action_LM_Skip_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_LM_Skip_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(LM_Skip param0) {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(LM_Skip param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper for the nested type QKSDKUtils.QKSDKGameData. The class name joins the outer
    /// and inner type names with an underscore.
    /// </summary>
    private class System_Action_QKSDKUtils_QKSDKGameData_Event : LuaInterface.LuaDelegate {
        public System_Action_QKSDKUtils_QKSDKGameData_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_QKSDKUtils_QKSDKGameData_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(QKSDKUtils.QKSDKGameData param0) {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(QKSDKUtils.QKSDKGameData param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper with two arguments, a string and a float.
    /// </summary>
    private class System_Action_string_float_Event : LuaInterface.LuaDelegate {
        public System_Action_string_float_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_string_float_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(string param0,float param1) {
            func.BeginPCall();
            // The string is pushed before the float, so the Lua function receives (s, f).
            // Reordering these two pushes would swap the Lua parameters without any compile-time
            // error.
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(string param0,float param1) {
            func.BeginPCall();
            // With self the Lua argument list becomes (self, s, f): three values for a function
            // declared with a colon and two parameters.
            func.Push(base.self);
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper for one GameObject. The GameObject is pushed with PushSealed, the same call
    /// used for WWW below.
    /// </summary>
    private class System_Action_UnityEngine_GameObject_Event : LuaInterface.LuaDelegate {
        public System_Action_UnityEngine_GameObject_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_UnityEngine_GameObject_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(UnityEngine.GameObject param0) {
            func.BeginPCall();
            func.PushSealed(param0);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(UnityEngine.GameObject param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushSealed(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper taking a GameObject then a string. PushSealed is used for the GameObject and
    /// plain Push for the string, in that order.
    /// </summary>
    private class System_Action_UnityEngine_GameObject_string_Event : LuaInterface.LuaDelegate {
        public System_Action_UnityEngine_GameObject_string_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_UnityEngine_GameObject_string_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(UnityEngine.GameObject param0,string param1) {
            func.BeginPCall();
            func.PushSealed(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(UnityEngine.GameObject param0,string param1) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushSealed(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper for one UnityEngine.jvalue. The jvalue goes through PushValue, the only push
    /// of that kind in this file.
    /// </summary>
    private class System_Action_UnityEngine_jvalue_Event : LuaInterface.LuaDelegate {
        public System_Action_UnityEngine_jvalue_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_UnityEngine_jvalue_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(UnityEngine.jvalue param0) {
            func.BeginPCall();
            func.PushValue(param0);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(UnityEngine.jvalue param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushValue(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper for one Vector3, passed through the plain Push overload rather than
    /// PushValue.
    /// </summary>
    private class System_Action_UnityEngine_Vector3_Event : LuaInterface.LuaDelegate {
        public System_Action_UnityEngine_Vector3_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_UnityEngine_Vector3_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(UnityEngine.Vector3 param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(UnityEngine.Vector3 param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper for one UnityEngine.WWW, pushed with PushSealed like GameObject.
    /// </summary>
    private class System_Action_UnityEngine_WWW_Event : LuaInterface.LuaDelegate {
        public System_Action_UnityEngine_WWW_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_UnityEngine_WWW_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(UnityEngine.WWW param0) {
            func.BeginPCall();
            func.PushSealed(param0);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(UnityEngine.WWW param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushSealed(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Action wrapper for one Wnd, pushed with PushObject.
    /// </summary>
    private class System_Action_Wnd_Event : LuaInterface.LuaDelegate {
        public System_Action_Wnd_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Action_Wnd_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(Wnd param0) {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(Wnd param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// Wrapper for System.AsyncCallback. Its IAsyncResult argument is typed as an interface and
    /// pushed with PushObject.
    /// </summary>
    private class System_AsyncCallback_Event : LuaInterface.LuaDelegate {
        public System_AsyncCallback_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_AsyncCallback_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public void Call(IAsyncResult param0) {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
        public void CallWithSelf(IAsyncResult param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }
    /// <summary>
    /// First of the Comparison wrappers. Two ArmySquareInfo values are pushed in order and the Lua
    /// function's numeric result is returned as an int.
    /// </summary>
    private class System_Comparison_ArmySquareInfo_Event : LuaInterface.LuaDelegate {
        public System_Comparison_ArmySquareInfo_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Comparison_ArmySquareInfo_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public int Call(ArmySquareInfo param0,ArmySquareInfo param1) {
            func.BeginPCall();
            func.PushObject(param0);
            func.PushObject(param1);
            func.PCall();
            // The result is read after PCall but before EndPCall, while the call is still open. If
            // it were read after EndPCall, it would no longer belong to this call. The int cast
            // drops any fraction: a Lua result of 2.7 becomes 2, and -0.5 becomes 0, which a sort
            // reads as equal.
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            // The value is passed back unchanged. A Comparison consumer only looks at its sign, so
            // the Lua function must return negative, zero or positive consistently for the same
            // pair.
            return returnValue;
        }
        /// <summary>
        /// Self is pushed ahead of both compared values, so the Lua function sees (self, a, b).
        /// </summary>
        public int CallWithSelf(ArmySquareInfo param0,ArmySquareInfo param1) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushObject(param0);
            func.PushObject(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Comparison wrapper for two ArmySquareStageRecover values, both pushed with PushObject.
    /// </summary>
    private class System_Comparison_ArmySquareStageRecover_Event : LuaInterface.LuaDelegate {
        public System_Comparison_ArmySquareStageRecover_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Comparison_ArmySquareStageRecover_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public int Call(ArmySquareStageRecover param0,ArmySquareStageRecover param1) {
            func.BeginPCall();
            func.PushObject(param0);
            func.PushObject(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
        public int CallWithSelf(ArmySquareStageRecover param0,ArmySquareStageRecover param1) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushObject(param0);
            func.PushObject(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Comparison wrapper for two bytes. The Lua result is truncated to int exactly as in the other
    /// Comparison wrappers.
    /// </summary>
    private class System_Comparison_byte_Event : LuaInterface.LuaDelegate {
        public System_Comparison_byte_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Comparison_byte_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public int Call(byte param0,byte param1) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
        public int CallWithSelf(byte param0,byte param1) {
            func.BeginPCall();
            func.Push(base.self);
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Comparison wrapper for two chars, pushed in argument order with the plain Push overload.
    /// </summary>
    private class System_Comparison_char_Event : LuaInterface.LuaDelegate {
        public System_Comparison_char_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Comparison_char_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public int Call(char param0,char param1) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
        public int CallWithSelf(char param0,char param1) {
            func.BeginPCall();
            func.Push(base.self);
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Comparison wrapper for two FightNpcEvent values, both pushed with PushObject.
    /// </summary>
    private class System_Comparison_FightNpcEvent_Event : LuaInterface.LuaDelegate {
        public System_Comparison_FightNpcEvent_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Comparison_FightNpcEvent_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public int Call(FightNpcEvent param0,FightNpcEvent param1) {
            func.BeginPCall();
            func.PushObject(param0);
            func.PushObject(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
        public int CallWithSelf(FightNpcEvent param0,FightNpcEvent param1) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushObject(param0);
            func.PushObject(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Comparison wrapper for two GuildFort values. Matching its Action wrapper, both values go
    /// through Push rather than PushObject.
    /// </summary>
    private class System_Comparison_GuildFort_Event : LuaInterface.LuaDelegate {
        public System_Comparison_GuildFort_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Comparison_GuildFort_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public int Call(GuildFort param0,GuildFort param1) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
        public int CallWithSelf(GuildFort param0,GuildFort param1) {
            func.BeginPCall();
            func.Push(base.self);
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Comparison wrapper for two HeroFightResult values, both pushed with PushObject.
    /// </summary>
    private class System_Comparison_HeroFightResult_Event : LuaInterface.LuaDelegate {
        public System_Comparison_HeroFightResult_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Comparison_HeroFightResult_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public int Call(HeroFightResult param0,HeroFightResult param1) {
            func.BeginPCall();
            func.PushObject(param0);
            func.PushObject(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
        public int CallWithSelf(HeroFightResult param0,HeroFightResult param1) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushObject(param0);
            func.PushObject(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Comparison wrapper for two ints. If Lua returns a - b for 3 and 5, the result is -2, and
    /// only its sign matters to a Comparison consumer.
    /// </summary>
    private class System_Comparison_int_Event : LuaInterface.LuaDelegate {
        public System_Comparison_int_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Comparison_int_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public int Call(int param0,int param1) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
        public int CallWithSelf(int param0,int param1) {
            func.BeginPCall();
            func.Push(base.self);
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Comparison wrapper for two LM_Skip values, both pushed with PushObject.
    /// </summary>
    private class System_Comparison_LM_Skip_Event : LuaInterface.LuaDelegate {
        public System_Comparison_LM_Skip_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Comparison_LM_Skip_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public int Call(LM_Skip param0,LM_Skip param1) {
            func.BeginPCall();
            func.PushObject(param0);
            func.PushObject(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
        public int CallWithSelf(LM_Skip param0,LM_Skip param1) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushObject(param0);
            func.PushObject(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Comparison wrapper for two QKSDKUtils.QKSDKGameData values, both pushed with PushObject.
    /// </summary>
    private class System_Comparison_QKSDKUtils_QKSDKGameData_Event : LuaInterface.LuaDelegate {
        public System_Comparison_QKSDKUtils_QKSDKGameData_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Comparison_QKSDKUtils_QKSDKGameData_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public int Call(QKSDKUtils.QKSDKGameData param0,QKSDKUtils.QKSDKGameData param1) {
            func.BeginPCall();
            func.PushObject(param0);
            func.PushObject(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
        public int CallWithSelf(QKSDKUtils.QKSDKGameData param0,QKSDKUtils.QKSDKGameData param1) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushObject(param0);
            func.PushObject(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Comparison wrapper for two GameObjects, both pushed with PushSealed.
    /// </summary>
    private class System_Comparison_UnityEngine_GameObject_Event : LuaInterface.LuaDelegate {
        public System_Comparison_UnityEngine_GameObject_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Comparison_UnityEngine_GameObject_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public int Call(UnityEngine.GameObject param0,UnityEngine.GameObject param1) {
            func.BeginPCall();
            func.PushSealed(param0);
            func.PushSealed(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
        public int CallWithSelf(UnityEngine.GameObject param0,UnityEngine.GameObject param1) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushSealed(param0);
            func.PushSealed(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Comparison wrapper for two jvalue structs, both passed through PushValue.
    /// </summary>
    private class System_Comparison_UnityEngine_jvalue_Event : LuaInterface.LuaDelegate {
        public System_Comparison_UnityEngine_jvalue_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Comparison_UnityEngine_jvalue_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public int Call(UnityEngine.jvalue param0,UnityEngine.jvalue param1) {
            func.BeginPCall();
            func.PushValue(param0);
            func.PushValue(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
        public int CallWithSelf(UnityEngine.jvalue param0,UnityEngine.jvalue param1) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushValue(param0);
            func.PushValue(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Comparison wrapper for two Transforms. Transforms are passed through plain Push, whereas
    /// GameObject arguments elsewhere in this file use PushSealed.
    /// </summary>
    private class System_Comparison_UnityEngine_Transform_Event : LuaInterface.LuaDelegate {
        public System_Comparison_UnityEngine_Transform_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Comparison_UnityEngine_Transform_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public int Call(UnityEngine.Transform param0,UnityEngine.Transform param1) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
        public int CallWithSelf(UnityEngine.Transform param0,UnityEngine.Transform param1) {
            func.BeginPCall();
            func.Push(base.self);
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Wrapper for a Func that takes one int and returns an int taken from the Lua function's
    /// numeric result.
    /// </summary>
    private class System_Func_int_int_Event : LuaInterface.LuaDelegate {
        public System_Func_int_int_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Func_int_int_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public int Call(int param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            // The result is truncated in the same way: if the Lua function returns x * 1.5 for x =
            // 3, it yields 4.5, which becomes 4. Reading happens before EndPCall closes the call.
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
        public int CallWithSelf(int param0) {
            func.BeginPCall();
            func.Push(base.self);
            // Self is pushed before the int, so a colon-defined Lua function receives the int as
            // its first declared parameter.
            func.Push(param0);
            func.PCall();
            int returnValue = (int)func.CheckNumber();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// First of the Predicate wrappers. The Lua function's result is read as a boolean and returned
    /// as the predicate's answer.
    /// </summary>
    private class System_Predicate_ArmySquareInfo_Event : LuaInterface.LuaDelegate {
        public System_Predicate_ArmySquareInfo_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Predicate_ArmySquareInfo_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public bool Call(ArmySquareInfo param0) {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            // CheckBoolean reads the Lua result while the call is still open, before EndPCall,
            // just as the numeric wrappers read theirs.
            bool returnValue = (bool)func.CheckBoolean();
            func.EndPCall();
            return returnValue;
        }
        public bool CallWithSelf(ArmySquareInfo param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushObject(param0);
            func.PCall();
            bool returnValue = (bool)func.CheckBoolean();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Predicate wrapper for one ArmySquareStageRecover, pushed with PushObject.
    /// </summary>
    private class System_Predicate_ArmySquareStageRecover_Event : LuaInterface.LuaDelegate {
        public System_Predicate_ArmySquareStageRecover_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Predicate_ArmySquareStageRecover_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public bool Call(ArmySquareStageRecover param0) {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            bool returnValue = (bool)func.CheckBoolean();
            func.EndPCall();
            return returnValue;
        }
        public bool CallWithSelf(ArmySquareStageRecover param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushObject(param0);
            func.PCall();
            bool returnValue = (bool)func.CheckBoolean();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Predicate wrapper for one byte, pushed with the plain Push overload.
    /// </summary>
    private class System_Predicate_byte_Event : LuaInterface.LuaDelegate {
        public System_Predicate_byte_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Predicate_byte_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public bool Call(byte param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            bool returnValue = (bool)func.CheckBoolean();
            func.EndPCall();
            return returnValue;
        }
        public bool CallWithSelf(byte param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.Push(param0);
            func.PCall();
            bool returnValue = (bool)func.CheckBoolean();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Predicate wrapper for one char, pushed with the plain Push overload.
    /// </summary>
    private class System_Predicate_char_Event : LuaInterface.LuaDelegate {
        public System_Predicate_char_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Predicate_char_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public bool Call(char param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            bool returnValue = (bool)func.CheckBoolean();
            func.EndPCall();
            return returnValue;
        }
        public bool CallWithSelf(char param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.Push(param0);
            func.PCall();
            bool returnValue = (bool)func.CheckBoolean();
            func.EndPCall();
            return returnValue;
        }
    }
    /// <summary>
    /// Predicate wrapper for one FightNpcEvent, pushed with PushObject in both call paths.
    /// </summary>
    private class System_Predicate_FightNpcEvent_Event : LuaInterface.LuaDelegate {
        public System_Predicate_FightNpcEvent_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Predicate_FightNpcEvent_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public bool Call(FightNpcEvent param0) {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            bool returnValue = (bool)func.CheckBoolean();
            func.EndPCall();
            return returnValue;
        }
        public bool CallWithSelf(FightNpcEvent param0) {
            func.BeginPCall();
            func.Push(base.self);
            func.PushObject(param0);
            func.PCall();
            bool returnValue = (bool)func.CheckBoolean();
            func.EndPCall();
            return returnValue;
        }
    }
    private partial class System_Predicate_GuildFort_Event : LuaInterface.LuaDelegate {
        /// <summary>
        /// Constructor for the GuildFort predicate wrapper. As elsewhere, only the two-argument
        /// form below supplies a self table.
        /// </summary>
        public System_Predicate_GuildFort_Event(LuaInterface.LuaFunction func) : base(func) { }
        public System_Predicate_GuildFort_Event(LuaInterface.LuaFunction func,LuaInterface.LuaTable self) : base(func,self) { }
        public bool Call(GuildFort param0) {
            func.BeginPCall();
            // GuildFort is pushed with plain Push, matching the Action and Comparison wrappers for
            // GuildFort above.
            func.Push(param0);
            func.PCall();
            // The boolean answer is taken from the Lua result before EndPCall closes the protected
            // call, then returned to the caller.
            bool returnValue = (bool)func.CheckBoolean();
            func.EndPCall();
            return returnValue;
        }
    }
}
