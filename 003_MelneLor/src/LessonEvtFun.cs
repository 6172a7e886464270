/// <summary>
/// Carries one lesson event, made of an interface event type and the lesson info, and publishes it
/// through a single static QKEvent shared by every instance; LessonEvtFunWrap exposes the
/// constructor and these methods to Lua. Lua code builds an instance with New(type, info) and
/// passes it to OnLessonEvent, which hands it to the shared event's Call; EvtLFun returns that same
/// event object. Each wrapper reads its arguments from the Lua stack, pushes any result, returns
/// the number of values pushed, and turns a C# exception into a Lua error.
/// </summary>
public class LessonEvtFun
{
    private ELME_Type type;
    private LessonInfo m_li;

    /***
     * 构造器
     */
    public LessonEvtFun(ELME_Type t, LessonInfo li)
    {
        type = t;
        m_li = li;
    }

    /// <summary>
    /// Static, so every instance and every caller of OnLessonEvent and EvtLFun shares this one
    /// event object.
    /// </summary>
    private static QKEvent evt_LessonEvent = MemoryManage.Create<QKEvent>(new QKEvent());
    public static void OnLessonEvent(LessonEvtFun result)
    {
        // When the shared event is null the result is dropped without an error; only EvtLFun
        // creates it again.
        if (evt_LessonEvent != null)
        {
            evt_LessonEvent.Call(result);
        }

    }
    /**
     * 获取类对象当前的界面事件类型
     */
    public ELME_Type GetEnumType()
    {
        return type;
    }
    /**
     * 外界获取当前已经设置好的课程
     */
    public LessonInfo GetLInfo()
    {
        return m_li;
    }
    /**
    * 获取事件对象
    */
    public static QKEvent EvtLFun()
    {
        // Creates the event again if it has been set to null, so callers always get an object
        // back.
        if (evt_LessonEvent == null)
        {
            evt_LessonEvent = MemoryManage.Create<QKEvent>(new QKEvent());
        }
        return evt_LessonEvent;
    }

}

public class LessonEvtFunWrap
{
    public LessonEvtFunWrap()
    {

    }

    public static void Register(LuaInterface.LuaState L)
    {
        // Object is the registered base type; LessonEvtFun, the wrapped class, is not exposed as
        // derived from any other bound class.
        L.BeginClass(typeof(LessonEvtFun), typeof(object), null);

        L.RegFunction("OnLessonEvent", OnLessonEvent);
        L.RegFunction("GetEnumType", GetEnumType);
        L.RegFunction("GetLInfo", GetLInfo);
        L.RegFunction("EvtLFun", EvtLFun);

        // Lua creates instances through New, which is routed to _CreateLessonEvtFun.
        L.RegFunction("New", _CreateLessonEvtFun);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);

        L.EndClass();
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateLessonEvtFun(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // Only the exact two-argument form is accepted; for example, New(t) gives a count of 1
            // and falls through to the error naming LessonEvtFun.New.
            if (count == 2)
            {
                ELME_Type arg0 = (ELME_Type)LuaInterface.ToLua.CheckObject(L, 1, typeof(ELME_Type));
                LessonInfo arg1 = (LessonInfo)LuaInterface.ToLua.CheckObject<LessonInfo>(L, 2);
                LessonEvtFun obj = new LessonEvtFun(arg0, arg1);
                LuaInterface.ToLua.PushObject(L, obj);
                // One value, the new object, is left on the stack.
                return 1;
            }
            return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LessonEvtFun.New");
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int OnLessonEvent(System.IntPtr L)
    {
        try
        {
            // The single argument is the event object to publish.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            LessonEvtFun arg0 = (LessonEvtFun)LuaInterface.ToLua.CheckObject<LessonEvtFun>(L, 1);
            LessonEvtFun.OnLessonEvent(arg0);
            // Nothing is pushed, so Lua gets no return value.
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetEnumType(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            LessonEvtFun obj = (LessonEvtFun)LuaInterface.ToLua.CheckObject<LessonEvtFun>(L, 1);
            ELME_Type o = obj.GetEnumType();
            // Cast to System.Enum so the enum overload of Push is chosen.
            LuaInterface.ToLua.Push(L, (System.Enum)o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetLInfo(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            LessonEvtFun obj = (LessonEvtFun)LuaInterface.ToLua.CheckObject<LessonEvtFun>(L, 1);
            LessonInfo o = obj.GetLInfo();
            LuaInterface.ToLua.PushObject(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int EvtLFun(System.IntPtr L)
    {
        try
        {
            // Static accessor, so no self argument is expected.
            LuaInterface.ToLua.CheckArgsCount(L, 0);
            QKEvent o = LessonEvtFun.EvtLFun();
            LuaInterface.ToLua.PushObject(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
}
