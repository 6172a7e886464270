/*
 * Exposes the Unity component UISysScaleFixed to Lua through ToLua bindings. Register adds a class
 * table deriving from MonoBehaviour and hooks up two methods, equality, string conversion and five
 * field accessors. Each callback reads its arguments from the Lua stack, with the component itself
 * at index 1 as passed by colon-call syntax. It then calls into the component and returns how many
 * values it pushed back. Any C# exception is caught and turned into a Lua error, so none escapes
 * across the native boundary.
 */
using System;

public class UISysScaleFixedWrap
{
    /// <summary>
    /// Register interface
    /// </summary>
    public static void Register(LuaInterface.LuaState L)
    {
        // The registrations must sit between BeginClass and EndClass, which frame the class table
        // they are added to. Passing MonoBehaviour as the base lets Lua reach inherited members
        // through that parent's own bindings.
        L.BeginClass(typeof(UISysScaleFixed), typeof(UnityEngine.MonoBehaviour), null);
        L.RegFunction("Init", Init);
        L.RegFunction("SetTarget", SetTarget);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        L.RegVar("m_scale", get_m_scale, set_m_scale);
        L.RegVar("m_offset", get_m_offset, set_m_offset);
        L.RegVar("m_trans", get_m_trans, set_m_trans);
        L.RegVar("m_camera", get_m_camera, set_m_camera);
        L.RegVar("m_type", get_m_type, set_m_type);
        L.EndClass();
    }
    /// <summary>
    /// The attribute marks the method as a native callback, which ahead-of-time platforms need
    /// before a managed static method can be handed to the Lua runtime as a function pointer.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Init(IntPtr L)
    {
        try
        {
            // The stack height picks the overload: 4 slots means self plus three arguments, and 5
            // adds an EUIP_Type.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // For example, obj:Init(trans, Vector3.one, cam) leaves 4 values on the stack and
            // takes this branch.
            if (count == 4)
            {
                UISysScaleFixed obj = (UISysScaleFixed)LuaInterface.ToLua.CheckObject<UISysScaleFixed>(L, 1);
                UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 2);
                UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 3);
                UnityEngine.Camera arg2 = (UnityEngine.Camera)LuaInterface.ToLua.CheckObject(L, 4, typeof(UnityEngine.Camera));
                obj.Init(arg0, arg1, arg2);
                return 0;
            }
            else if (count == 5)
            {
                UISysScaleFixed obj = (UISysScaleFixed)LuaInterface.ToLua.CheckObject<UISysScaleFixed>(L, 1);
                UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 2);
                UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 3);
                UnityEngine.Camera arg2 = (UnityEngine.Camera)LuaInterface.ToLua.CheckObject(L, 4, typeof(UnityEngine.Camera));
                EUIP_Type arg3 = (EUIP_Type)LuaInterface.ToLua.CheckObject(L, 5, typeof(EUIP_Type));
                obj.Init(arg0, arg1, arg2, arg3);
                return 0;
            }

            // Any other count, such as a call with only self and a transform (2 slots), ends up
            // here as a Lua error naming the method.
            return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UISysScaleFixed.Init");
        }
        catch (Exception e)
        {
            // Exceptions from argument checks or from Init itself are re-raised as Lua errors, not
            // left to unwind through native frames.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// SetTarget takes self, a GameObject, an offset vector and a flag, and returns the component's
    /// integer result to Lua.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int SetTarget(IntPtr L)
    {
        try
        {
            // Exactly 4 stack slots are required, so unlike Init there is no overload here.
            LuaInterface.ToLua.CheckArgsCount(L, 4);
            UISysScaleFixed obj = (UISysScaleFixed)LuaInterface.ToLua.CheckObject<UISysScaleFixed>(L, 1);
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
            UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 3);
            // luaL_checkboolean rejects any non-boolean at slot 4 and raises a Lua error for it.
            bool arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
            int o = obj.SetTarget(arg0, arg1, arg2);
            // Returning 1 tells Lua that one value, this integer, was pushed.
            LuaInterface.LuaDLL.lua_pushinteger(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Serves as __eq, which Lua invokes when comparing two objects of this class with ==.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int op_Equality(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // ToObject reads both operands without a type check. A non-Unity operand makes the
            // cast throw, and that throw becomes a Lua error in the catch block.
            UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
            // The comparison goes through UnityEngine.Object's overloaded ==, so a destroyed
            // component compares equal to null, not only to itself.
            bool o = arg0 == arg1;
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Each getter reads self from slot 1 without a type check. If Lua passes nil, obj is null and
    /// the field access throws inside the try.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_m_scale(IntPtr L)
    {
        // o is declared outside the try so the catch can pass it to the exception helper along
        // with the nil-index message.
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            UISysScaleFixed obj = (UISysScaleFixed)o;
            float ret = obj.m_scale;
            // The float is pushed as a Lua number, which widens it to double.
            LuaInterface.LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index m_scale on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_m_offset(IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            UISysScaleFixed obj = (UISysScaleFixed)o;
            UnityEngine.Vector3 ret = obj.m_offset;
            LuaInterface.ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index m_offset on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_m_trans(IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            UISysScaleFixed obj = (UISysScaleFixed)o;
            // m_trans is a Transform and goes back to Lua as a userdata reference, not a copy.
            UnityEngine.Transform ret = obj.m_trans;
            LuaInterface.ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index m_trans on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_m_camera(IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            UISysScaleFixed obj = (UISysScaleFixed)o;
            // m_camera is typed Transform here, so Lua receives it as a Transform reference.
            UnityEngine.Transform ret = obj.m_camera;
            LuaInterface.ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index m_camera on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_m_type(IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            UISysScaleFixed obj = (UISysScaleFixed)o;
            EUIP_Type ret = obj.m_type;
            LuaInterface.ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index m_type on a nil value");
        }
    }

    /// <summary>
    /// Each setter writes stack slot 2 into the field on the object at slot 1 and returns 0, since
    /// nothing is pushed.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_m_scale(IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            UISysScaleFixed obj = (UISysScaleFixed)o;
            // luaL_checknumber yields a double, and the cast to float drops precision beyond
            // single range. For example, 0.1 is stored as about 0.1000000015.
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.m_scale = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index m_scale on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_m_offset(IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            UISysScaleFixed obj = (UISysScaleFixed)o;
            // ToVector3 reads a Lua Vector3 value into a struct, so later changes on the Lua side
            // do not reach the stored field.
            UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
            obj.m_offset = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index m_offset on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_m_trans(IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            UISysScaleFixed obj = (UISysScaleFixed)o;
            UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 2);
            obj.m_trans = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index m_trans on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_m_camera(IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            UISysScaleFixed obj = (UISysScaleFixed)o;
            // The value must be a Transform, because CheckObject rejects anything else with a Lua
            // error before the assignment.
            UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 2);
            obj.m_camera = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index m_camera on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_m_type(IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            UISysScaleFixed obj = (UISysScaleFixed)o;
            // The enum is read through CheckObject with its type, so a value that is not an
            // EUIP_Type raises an error.
            EUIP_Type arg0 = (EUIP_Type)LuaInterface.ToLua.CheckObject(L, 2, typeof(EUIP_Type));
            obj.m_type = arg0;
            return 0;
        }
        catch (Exception e)
        {
            // The message speaks of indexing nil, which matches the case where slot 1 held nil and
            // obj was null.
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index m_type on a nil value");
        }
    }
}
