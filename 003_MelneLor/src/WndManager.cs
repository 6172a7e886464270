/*
 * Exposes the Wnd window type to Lua and holds several small helper types. WndWrap.Register
 * declares the Lua-visible methods, constants and properties. Each registered callback reads and
 * checks its arguments from the Lua stack, calls the matching Wnd member, pushes any result, and
 * turns C# exceptions into Lua errors. YQ2AABBBox2D is an axis-aligned box on the x/z plane with
 * center, containment, distance and overlap queries. YQ2ArrowDirection turns its GameObject to
 * face the way it moves and shows a child object once it has moved on more than two frames.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Holds a window name, the wanted WShowType, a callback that receives the Wnd, and a duration.
/// </summary>
public class wndShowHideInfo
{
    public string name;
    public WShowType needVisible;
    public System.Action<Wnd> reCall;
    public float duration;
}

#region Wnd
public class WndWrap
{
    /// <summary>
    /// Each BeginClass must be closed by EndClass before another class is registered. "New" is
    /// bound to _CreateWnd, and DefaultDuration is a constant of 0.5. RegVar with a null setter
    /// makes a property read-only from Lua, so showCount is the only writable property here.
    /// </summary>
    public static void Register(LuaInterface.LuaState L)
    {
        L.BeginClass(typeof(Wnd), typeof(System.Object));
        L.RegFunction("Hide", Hide);
        L.RegFunction("_Show", _Show);
        L.RegFunction("FindWidget", FindWidget);
        L.RegFunction("FindWidgetSeq", FindWidgetSeq);
        L.RegFunction("GetGameObject", GetGameObject);
        L.RegFunction("SetPanelAlpha", SetPanelAlpha);
        L.RegFunction("Dispose", Dispose);
        L.RegFunction("New", _CreateWnd);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        L.RegConstant("DefaultDuration", 0.5);
        L.RegVar("showCount", get_showCount, set_showCount);
        L.RegVar("Valid", get_Valid, null);
        L.RegVar("Name", get_Name, null);
        L.RegVar("IsNewInstance", get_IsNewInstance, null);
        L.RegVar("IsVisible", get_IsVisible, null);
        L.RegVar("AudioFx", get_AudioFx, null);
        L.EndClass();
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateWnd(System.IntPtr L)
    {
        try
        {
            // The stack height is the number of arguments Lua passed. Exactly three are accepted:
            // two GameObjects and a wndInfo, in that order.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            if (count == 3)
            {
                UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
                UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
                wndInfo arg2 = (wndInfo)LuaInterface.ToLua.CheckObject<wndInfo>(L, 3);
                Wnd obj = new Wnd(arg0, arg1, arg2);
                // Returning 1 tells Lua that one value, the new Wnd, was left on the stack.
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }

            // Any other argument count becomes a Lua error instead of a partly built object.
            return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Wnd.New");
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Hide(System.IntPtr L)
    {
        try
        {
            // The count includes the Wnd itself at index 1, so Lua must pass self plus one number.
            // Returning 0 means the call gives Lua no results.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Wnd obj = (Wnd)LuaInterface.ToLua.CheckObject<Wnd>(L, 1);
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.Hide(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _Show(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Wnd obj = (Wnd)LuaInterface.ToLua.CheckObject<Wnd>(L, 1);
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            // The Lua number arrives as a double and is narrowed to float before it is passed on.
            obj._Show(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int FindWidget(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Wnd obj = (Wnd)LuaInterface.ToLua.CheckObject<Wnd>(L, 1);
            // CheckString raises a Lua error if argument 2 is not a string, so the lookup never
            // runs on bad input.
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            UnityEngine.GameObject o = obj.FindWidget(arg0);
            // The GameObject found by the lookup is pushed back as this call's single result.
            LuaInterface.ToLua.PushSealed(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int FindWidgetSeq(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Wnd obj = (Wnd)LuaInterface.ToLua.CheckObject<Wnd>(L, 1);
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            // Uses the same argument checks and return shape as FindWidget but calls
            // FindWidgetSeq.
            UnityEngine.GameObject o = obj.FindWidgetSeq(arg0);
            LuaInterface.ToLua.PushSealed(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetGameObject(System.IntPtr L)
    {
        try
        {
            // Only self is expected. Any other argument count is rejected before the Wnd is read.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            Wnd obj = (Wnd)LuaInterface.ToLua.CheckObject<Wnd>(L, 1);
            UnityEngine.GameObject o = obj.GetGameObject();
            LuaInterface.ToLua.PushSealed(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int SetPanelAlpha(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            Wnd obj = (Wnd)LuaInterface.ToLua.CheckObject<Wnd>(L, 1);
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            // The alpha is forwarded as given. This wrapper does not clamp it to any range.
            obj.SetPanelAlpha(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Dispose(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            Wnd obj = (Wnd)LuaInterface.ToLua.CheckObject<Wnd>(L, 1);
            // Returns no values to Lua after the Wnd's Dispose runs.
            obj.Dispose();
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_showCount(System.IntPtr L)
    {
        object o = null;
        try
        {
            // ToObject does no type check. If self is nil, the cast yields null and reading the
            // property throws. The catch then passes o and a message naming the property to
            // toluaL_exception. Every getter below follows this pattern.
            o = LuaInterface.ToLua.ToObject(L, 1);
            Wnd obj = (Wnd)o;
            int ret = obj.showCount;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index showCount on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_Valid(System.IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Wnd obj = (Wnd)o;
            bool ret = obj.Valid;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Valid on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_Name(System.IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Wnd obj = (Wnd)o;
            string ret = obj.Name;
            // The Name string is pushed as a Lua string.
            LuaInterface.LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Name on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_IsNewInstance(System.IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Wnd obj = (Wnd)o;
            bool ret = obj.IsNewInstance;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index IsNewInstance on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_IsVisible(System.IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Wnd obj = (Wnd)o;
            bool ret = obj.IsVisible;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index IsVisible on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_AudioFx(System.IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Wnd obj = (Wnd)o;
            UIAudioFx ret = obj.AudioFx;
            // The UIAudioFx goes through the general Push, not PushSealed as used for GameObject
            // results.
            LuaInterface.ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index AudioFx on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_showCount(System.IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Wnd obj = (Wnd)o;
            // The Lua number is cast to int, which truncates toward zero: 2.7 becomes 2 and -1.5
            // becomes -1.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.showCount = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index showCount on a nil value");
        }
    }
}
#endregion

#region XingAttr

/// <summary>
/// Four float values, each starting at zero.
/// </summary>
public class XingAttr
{
    public float HP = 0;
    public float Wuli = 0;
    public float Tili = 0;
    public float Nu = 0;
}

#endregion

#region XMLVariableConverter

/// <summary>
/// 解析XML变量转换接口
/// </summary>
public class XMLVariableConverter
{
}
#endregion
#region YQ2AABBBox2D
/// <summary>
/// 二维AABB包围盒
/// </summary>
public class YQ2AABBBox2D
{
    /// <summary>
    /// The bounds are stored as given. Nothing here reorders them, so the queries below assume min
    /// is not greater than max on each axis.
    /// </summary>
    public float minx;
    public float minz;
    public float maxx;
    public float maxz;
    public YQ2AABBBox2D(float minx, float minz, float maxx, float maxz)
    {
        this.minx = minx;
        this.minz = minz;
        this.maxx = maxx;
        this.maxz = maxz;
    }
    /// <summary>
    /// 获得该包围盒的中心点
    /// </summary>
    public void GetCenter(out float x, out float z)
    {
        // The center is the minimum plus half the extent. For minx 2 and maxx 6, x is 2 + 4/2 = 4.
        x = this.minx + (this.maxx - this.minx) / 2;
        z = this.minz + (this.maxz - this.minz) / 2;
    }
    /// <summary>
    /// 判断某个点是否在当前包围盒内
    /// </summary>
    /// <returns>是否在该包围盒内</returns>
    public bool Contains(float x, float z)
    {
        // The bounds are inclusive, so a point on an edge or corner counts as inside.
        return x >= this.minx && x <= this.maxx && z >= this.minz && z <= this.maxz;
    }
    /// <summary>
    /// 距离[改进]
    /// </summary>
    public float Distance(float x, float z)
    {
        // Delegates to the static overload using this box's bounds.
        return YQ2AABBBox2D.Distance(minx, minz, maxx, maxz, x, z);
    }
    /// <summary>
    /// Returns 0 for a point inside or on the box. If only one coordinate lies within its range, it
    /// returns the straight gap along the other axis. Otherwise it measures to the nearest corner.
    /// For box (0,0)-(4,2): point (2,5) gives 5 - 2 = 3, and point (7,1) gives 7 - 4 = 3.
    /// </summary>
    public static float Distance(float minx, float minz, float maxx, float maxz, float x, float z)
    {
        //X 在范围内
        if (minx <= x && maxx >= x)
        {
            //z 在下方
            if (z < minz)
            {
                return minz - z;
            }
            //z 在X上方
            else if (z > maxz)
            {
                return z - maxz;
            }
            // Reaching this means x and z are both within range, so the point is inside.
            return 0;
        }

        //z 在范围内
        if (minz <= z && maxz >= z)
        {
            //x 在左边
            if (x < minx)
            {
                return minx - x;
            }
            //x 在右边
            else if (x > maxx)
            {
                return x - maxx;
            }
            return 0;
        }

        //计算角点
        float _x = x > maxx ? maxx : minx;
        float _z = z > maxz ? maxz : minz;
        return (float)MelneLor.AIExtension.Distance(_x, _z, x, z);
    }
    /// <summary>
    /// 判断当前包围盒子是否和box2有交叉区域
    /// </summary>
    public bool Intersect(YQ2AABBBox2D box2)
    {
        // The boxes are disjoint only if one lies wholly beyond the other on some axis. The
        // comparisons are strict, so boxes that share just an edge count as intersecting.
        if (this.minx > box2.maxx || this.maxx < box2.minx || this.minz > box2.maxz || this.maxz < box2.minz)
            return false;
        return true;
    }

    public YQ2AABBBox2D Clone()
    {
        // Copies the four bounds into a new box and passes it through MemoryManage.Create.
        return MemoryManage.Create(new YQ2AABBBox2D(this.minx, this.minz, this.maxx, this.maxz));
    }
}

#endregion




#region ArrowDirection

internal class YQ2ArrowDirection : MonoBehaviour
{
    /// <summary>
    /// Counts frames with movement while the child is hidden. Once the child is shown it stops
    /// growing until Reset zeroes it.
    /// </summary>
    private int count = 0;
    private GameObject m_GongJian;
    /// <summary>
    /// The position last used as the movement reference. It is updated only on frames where the
    /// object moved.
    /// </summary>
    private Vector3 m_latePos;
    /// <summary>
    /// Created with the component. Its OnStart, Update, OnEnable and OnDisable calls are driven
    /// from this behaviour's lifecycle.
    /// </summary>
    private TrailClean m_TrailClean = MemoryManage.Create( new TrailClean());

    void Start()
    {
        // Find with a plain name searches direct children only. If no such child exists it returns
        // null, and reading gameObject here throws.
        m_GongJian = gameObject.transform.Find("GongJian").gameObject;
        m_GongJian.SetActive(false);
        m_TrailClean.OnStart(gameObject);
    }

    void Update()
    {
        m_TrailClean.Update(gameObject);
        // Displacement since the last reference position. When it is zero, the rotation and
        // reference stay as they were.
        var pos = gameObject.transform.position - m_latePos;
        if (pos != Vector3.zero)
        {
            if (!m_GongJian.activeSelf)
            {
                count++;
                // The child is shown on the third frame with movement. Smaller counts keep it
                // hidden.
                if (count > 2)
                {
                    m_GongJian.SetActive(true);
                    m_TrailClean.OnEnable(gameObject);
                }
            }
            // Rotates the object so its local right axis points along the displacement.
            gameObject.transform.rotation = Quaternion.FromToRotation(Vector3.right, pos);
            m_latePos = gameObject.transform.position;
        }
    }

    void OnEnable()
    {
        // Unity calls OnEnable before Start on the first activation. At that point m_GongJian is
        // still null, which is why Reset checks it.
        Reset();
    }

    void OnDisable()
    {
        m_TrailClean.OnDisable(gameObject);
    }

    private void Reset()
    {
        // Taking the current position as the reference keeps any jump made while disabled from
        // counting as movement.
        m_latePos = gameObject.transform.position;
        if (m_GongJian != null)
        {
            m_GongJian.SetActive(false);
        }
        count = 0;
    }
}

#endregion
