/*
 * Binds one UI event on a GameObject to a Lua callback and forwards each firing into Lua. Listener
 * first tears down any earlier binding. It then stores the Lua self object, the function and an
 * extra parameter, and resolves the function either by name through ReBindFunc or directly. Last,
 * it adds one of the typed handler methods to the matching event of the object's
 * QKUIEventListener. Each handler calls the stored function through CallMemberG with self first,
 * the GameObject second, then the event values. UnListener runs on rebinding and in OnDestroy,
 * removes the handler named by the stored event type and releases the Lua references, while Go
 * picks or adds one component per event type so a GameObject can hold several bindings.
 */
using UnityEngine;
using System;
using LuaInterface;

public class CMUIEvent : MonoBehaviour {
    #region 声明区
    //--------------------------成员区
    //类型
    [System.NonSerialized]
    private UIEventType m_tp = UIEventType.None;
    [System.NonSerialized]
    private GameObject m_GameObjectRef = null;

    [System.NonSerialized]
    private object m_callbackLuaClass = null;
    [System.NonSerialized]
    private LuaFunction m_callbackLuaFunc = null;
    [System.NonSerialized]
    private string m_callbackLuaFuncName = String.Empty;
    [System.NonSerialized]
    private object m_Param = null;
    #endregion
    #region 事件回掉区

    private void OnDestroy()
    {
        // Detaches from the listener and frees the Lua function handle, so a destroyed component
        // leaves no handler behind on the target object.
        UnListener();
    }


    /// <summary>
    /// 重新绑定lua原始函数
    /// </summary>
    public void ReBindFunc()
    {
        // Looks the stored name up again on the stored Lua object, so a function replaced under
        // the same name is picked up.
        ReBindFunc(m_callbackLuaFuncName);
    }


    public void ReBindFunc(LuaFunction newFunc)
    {
        // Takes the given handle as is, with no lookup and without disposing the previous handle.
        m_callbackLuaFunc = newFunc;
    }

    /// <summary>
    /// 这个一个真实地ReBind函数
    /// </summary>
    public void ReBindFunc(string newFunc)
    {
        // Stack steps: push the Lua object, read its field named newFunc onto the top, check that
        // it is a function, then turn it into a registry reference.
        LuaState lsInst = LuaClient.GetMainState();
        lsInst.PushVariant(m_callbackLuaClass);
        lsInst.LuaGetField(-1, newFunc);
        if (!lsInst.lua_isfunction(-1))
        {
            // The non-function value and the Lua object are popped before throwing, so the shared
            // Lua stack stays balanced.
            lsInst.LuaPop(2);
            throw MemoryManage.Create<Exception>(new Exception(string.Format("UIEvent.Listener {0}不是函数", newFunc)));
        }
        // Making the registry reference takes the function off the stack top, leaving only the
        // pushed Lua object, which the single pop below removes.
        LuaFunction fn = lsInst.GetFunction(lsInst.LuaRef(LuaIndexes.LUA_REGISTRYINDEX));
        // The old handle is disposed only when the lookup yields a different function object, so
        // rebinding to the same one keeps the existing handle.
        if (fn != m_callbackLuaFunc)
        {
            if (m_callbackLuaFunc != null)
                m_callbackLuaFunc.Dispose();
            m_callbackLuaFunc = fn;
        }
        lsInst.LuaPop(1);
        // The name is stored only after a successful lookup; when the throw above fires, the
        // previous name stays.
        m_callbackLuaFuncName = newFunc;
    }

    public static void ReBindAll(GameObject go)
    {
        // Each CMUIEvent on the object, one per bound event type, is rebound by its own stored
        // function name.
        CMUIEvent[] events = go.GetComponents<CMUIEvent>();
        for (int i = 0; i < events.Length; ++i)
        {
            events[i].ReBindFunc();
        }
    }
    public void Listener(GameObject go, UIEventType tp, object callbackLuaClass, string callbackLuaFuncName, object param = null)
    {
        // Runs first, so a reused component drops its old subscription, function handle and
        // parameter before the new ones are stored.
        UnListener();
        m_Param = param;
        m_callbackLuaFuncName = callbackLuaFuncName;
        m_callbackLuaClass = callbackLuaClass;
        // Needs m_callbackLuaClass to be set just above, because the function is looked up as a
        // field of that object. A missing or non-function field throws before any event is
        // subscribed.
        ReBindFunc(callbackLuaFuncName);
        // Each case adds the handler whose signature matches that event's delegate. An event type
        // with no case subscribes nothing but is still recorded in m_tp.
        QKUIEventListener qklis = QKUIEventListener.Get(go);
        switch (tp)
        {
            case UIEventType.Submit:
                qklis.onSubmit += VoidDelegate;
                break;
            case UIEventType.Click:
                qklis.onClick += VoidDelegate;
                break;

            case UIEventType.PixelClick:
                qklis.onPixelClick += VoidDelegate;
                break;

            case UIEventType.LinkClick:
                qklis.onLinkClick += LinkClickDelegate;
                break;
            case UIEventType.DoubleClick:
                qklis.onDoubleClick += VoidDelegate;
                break;
            case UIEventType.Hover:
                qklis.onHover += BoolDelegate;
                break;
            case UIEventType.Press:
                qklis.onPress += BoolDelegate;
                break;
            case UIEventType.LongPress:
                qklis.onLongPress += VoidDelegate;
                break;
            case UIEventType.PixelPress:
                qklis.onPixelPress += BoolDelegate;
                break;
            case UIEventType.SelectionChange:
                qklis.onSelectionChange += StringDelegate;
                break;
            case UIEventType.Select:
                qklis.onSelect += BoolDelegate;
                break;
            case UIEventType.Scroll:
                qklis.onScroll += FloatDelegate;
                break;
            case UIEventType.DragStart:
                qklis.onDragStart += VoidDelegate;
                break;
            case UIEventType.Drag:
                qklis.onDrag += VectorDelegate;
                break;
            case UIEventType.DragOver:
                qklis.onDragOver += VoidDelegate;
                break;
            case UIEventType.DragOut:
                qklis.onDragOut += VoidDelegate;
                break;
            case UIEventType.DragEnd:
                qklis.onDragEnd += VoidDelegate;
                break;
            case UIEventType.Drop:
                qklis.onDrop += ObjectDelegate;
                break;
            case UIEventType.Key:
                qklis.onKey += KeyCodeDelegate;
                break;
            case UIEventType.Tooltip:
                qklis.onTooltip += BoolDelegate;
                break;
            case UIEventType.DragUpdate:
                qklis.onWrapUpdateItem += IntIntDelegate;
                break;
        }
        // Stored after subscribing, because UnListener relies on these two fields to find and
        // remove the handler.
        m_GameObjectRef = go;
        m_tp = tp;
    }

    public void Listener(GameObject go, UIEventType tp, object callbackLuaClass, LuaFunction callbackLuaFunc, object param = null)
    {
        // Same flow as the name-based overload, except the function is taken as given and no name
        // is stored. A later ReBindFunc() therefore uses whatever name was stored before.
        UnListener();
        m_Param = param;
        m_callbackLuaFunc = callbackLuaFunc;
        m_callbackLuaClass = callbackLuaClass;
        ReBindFunc(callbackLuaFunc);
        // Same event-to-handler mapping as the name-based Listener.
        QKUIEventListener qklis = QKUIEventListener.Get(go);
        switch (tp)
        {
            case UIEventType.Submit:
                qklis.onSubmit += VoidDelegate;
                break;
            case UIEventType.Click:
                qklis.onClick += VoidDelegate;
                break;
            case UIEventType.PixelClick:
                qklis.onPixelClick += VoidDelegate;
                break;

            case UIEventType.LinkClick:
                qklis.onLinkClick += LinkClickDelegate;
                break;
            case UIEventType.DoubleClick:
                qklis.onDoubleClick += VoidDelegate;
                break;
            case UIEventType.Hover:
                qklis.onHover += BoolDelegate;
                break;
            case UIEventType.Press:
                qklis.onPress += BoolDelegate;
                break;
            case UIEventType.LongPress:
                qklis.onLongPress += VoidDelegate;
                break;
            case UIEventType.PixelPress:
                qklis.onPixelPress += BoolDelegate;
                break;
            case UIEventType.SelectionChange:
                qklis.onSelectionChange += StringDelegate;
                break;
            case UIEventType.Select:
                qklis.onSelect += BoolDelegate;
                break;
            case UIEventType.Scroll:
                qklis.onScroll += FloatDelegate;
                break;
            case UIEventType.DragStart:
                qklis.onDragStart += VoidDelegate;
                break;
            case UIEventType.Drag:
                qklis.onDrag += VectorDelegate;
                break;
            case UIEventType.DragOver:
                qklis.onDragOver += VoidDelegate;
                break;
            case UIEventType.DragOut:
                qklis.onDragOut += VoidDelegate;
                break;
            case UIEventType.DragEnd:
                qklis.onDragEnd += VoidDelegate;
                break;
            case UIEventType.Drop:
                qklis.onDrop += ObjectDelegate;
                break;
            case UIEventType.Key:
                qklis.onKey += KeyCodeDelegate;
                break;
            case UIEventType.Tooltip:
                qklis.onTooltip += BoolDelegate;
                break;
        }
        m_GameObjectRef = go;
        m_tp = tp;
    }
    public static CMUIEvent Go(GameObject gameObj, UIEventType eType)
    {
        // Lookup order: a component already bound to eType, then a free one (CurrEventType None),
        // then a new component. Example: with components bound to Click and None, Go(Hover)
        // returns the second and Go(Click) the first.
        CMUIEvent[] events = gameObj.GetComponents<CMUIEvent>();
        if (events == null || events.Length < 1)
            return gameObj.AddComponent<CMUIEvent>();
        for (int i = 0; i < events.Length; ++i)
        {
            if (events[i].CurrEventType == eType)
                return events[i];
        }

        for (int i = 0; i < events.Length; ++i)
        {
            if (events[i].CurrEventType == UIEventType.None)
                return events[i];
        }
        return gameObj.AddComponent<CMUIEvent>();
    }
    /// <summary>
    /// 解除监听
    /// </summary>
    private void UnListener()
    {
        // With no subscribed object there is nothing to detach, but the Lua handle and the
        // parameter are still released.
        if (m_GameObjectRef == null)
        {
            UnrefLuaHandel();
            return;
        }
        if(m_GameObjectRef != null)
        {
            // Removes the same handler that Listener added for m_tp. In C#, removing a delegate
            // that was never added has no effect.
            QKUIEventListener qklis = QKUIEventListener.Get(m_GameObjectRef);
            switch (m_tp)
            {
                case UIEventType.Submit:
                    qklis.onSubmit -=VoidDelegate;
                    break;
                case UIEventType.Click:
                    qklis.onClick -= VoidDelegate;
                    break;
                case UIEventType.PixelClick:
                    qklis.onPixelClick -= VoidDelegate;
                    break;

                case UIEventType.LinkClick:
                    qklis.onLinkClick -= LinkClickDelegate;
                    break;
                case UIEventType.DoubleClick:
                    qklis.onDoubleClick -= VoidDelegate;
                    break;
                case UIEventType.Hover:
                    qklis.onHover -= BoolDelegate;
                    break;
                case UIEventType.Press:
                    qklis.onPress -= BoolDelegate;
                    break;
                case UIEventType.LongPress:
                    qklis.onLongPress -= VoidDelegate;
                    break;
                case UIEventType.PixelPress:
                    qklis.onPixelPress -= BoolDelegate;
                    break;
                case UIEventType.SelectionChange:
                    qklis.onSelectionChange -= StringDelegate;
                    break;
                case UIEventType.Select:
                    qklis.onSelect -= BoolDelegate;
                    break;
                case UIEventType.Scroll:
                    qklis.onScroll -= FloatDelegate;
                    break;
                case UIEventType.DragStart:
                    qklis.onDragStart -= VoidDelegate;
                    break;
                case UIEventType.Drag:
                    qklis.onDrag -= VectorDelegate;
                    break;
                case UIEventType.DragOver:
                    qklis.onDragOver -= VoidDelegate;
                    break;
                case UIEventType.DragOut:
                    qklis.onDragOut -= VoidDelegate;
                    break;
                case UIEventType.DragEnd:
                    qklis.onDragEnd -= VoidDelegate;
                    break;
                case UIEventType.Drop:
                    qklis.onDrop -= ObjectDelegate;
                    break;
                case UIEventType.Key:
                    qklis.onKey -= KeyCodeDelegate;
                    break;
                case UIEventType.Tooltip:
                    qklis.onTooltip -= BoolDelegate;
                    break;
                case UIEventType.DragUpdate:
                    qklis.onWrapUpdateItem -= IntIntDelegate;
                    break;
            }
            // Marks the component free, so Go can hand it out for another event type.
            m_tp = UIEventType.None;
        }
        UnrefLuaHandel();
    }
    #endregion
    #region 工具区
    /// <summary>
    /// Calls the Lua function as func(self, go, ...), pushing the arguments in order inside a
    /// protected call bracketed by BeginPCall and EndPCall.
    /// </summary>
    private void CallMemberG(LuaFunction funcRef, object classRef, GameObject goRefI)
    {
        funcRef.BeginPCall();
        funcRef.Push(classRef);
        funcRef.Push(goRefI);
        funcRef.PCall();
        funcRef.EndPCall();
    }
    private void CallMemberG<T1>(LuaFunction funcRef, object classRef, GameObject goRefI, T1 v1)
    {
        funcRef.BeginPCall();
        funcRef.Push(classRef);
        funcRef.Push(goRefI);
        funcRef.Push(v1);
        funcRef.PCall();
        funcRef.EndPCall();
    }
    /// <summary>
    /// Used by handlers that pass one event value followed by m_Param, so Lua receives (self, go,
    /// value, param).
    /// </summary>
    private void CallMemberG<T1>(LuaFunction funcRef, object classRef, GameObject goRefI, T1 v1, object v2)
    {
        funcRef.BeginPCall();
        funcRef.Push(classRef);
        funcRef.Push(goRefI);
        funcRef.Push(v1);
        funcRef.Push(v2);
        funcRef.PCall();
        funcRef.EndPCall();
    }
    private void CallMemberG(LuaFunction funcRef, object classRef, GameObject goRefI, Vector2 v)
    {
        funcRef.BeginPCall();
        funcRef.Push(classRef);
        funcRef.Push(goRefI);
        funcRef.Push(v);
        funcRef.PCall();
        funcRef.EndPCall();
    }
    private void CallMemberG(LuaFunction funcRef, object classRef, GameObject goRefI, GameObject v)
    {
        funcRef.BeginPCall();
        funcRef.Push(classRef);
        funcRef.Push(goRefI);
        funcRef.Push(v);
        funcRef.PCall();
        funcRef.EndPCall();
    }
    /// <summary>
    /// Matches IntIntDelegate's two ints exactly, so Lua receives (self, go, index, realIndex) with
    /// no param.
    /// </summary>
    private void CallMemberG(LuaFunction funcRef, object classRef, GameObject goRefI, int v1, int v2)
    {
        funcRef.BeginPCall();
        funcRef.Push(classRef);
        funcRef.Push(goRefI);
        funcRef.Push(v1);
        funcRef.Push(v2);
        funcRef.PCall();
        funcRef.EndPCall();
    }
    /// <summary>
    /// Lua receives (self, go, param), and the click log is written only if that call did not
    /// throw.
    /// </summary>
    private void VoidDelegate(GameObject go)
    {
        try
        {
            // Passes m_GameObjectRef, the object bound in Listener, rather than the go argument of
            // the event.
            this.CallMemberG(m_callbackLuaFunc, m_callbackLuaClass, m_GameObjectRef, m_Param);
            LogCommitOnClick.WriteButtonLogs2File(go);
        }
        catch (Exception e)
        {
            // Each handler catches and logs, so an error in one Lua callback does not propagate
            // back into the listener's event dispatch.
            ULDebug.LogError(string.Format("游戏物体{0} 的回掉接口中存在错误", go.name));
            ULDebug.LogError(e.ToString());
        }
    }
    private void BoolDelegate(GameObject go, bool state)
    {
        try
        {
            this.CallMemberG(m_callbackLuaFunc, m_callbackLuaClass, m_GameObjectRef,state, m_Param);
        }
        catch (Exception e)
        {
            ULDebug.LogError(string.Format("游戏物体{0} 的回掉接口中存在错误", go.name));
            ULDebug.LogError(e.ToString());
        }
    }
    private void StringDelegate(GameObject go, string p1)
    {
        try
        {
            this.CallMemberG(m_callbackLuaFunc, m_callbackLuaClass, m_GameObjectRef, p1, m_Param);

        }
        catch (Exception e)
        {
            ULDebug.LogError(string.Format("游戏物体{0} 的回掉接口中存在错误", go.name));
            ULDebug.LogError(e.ToString());
        }
    }
    private void LinkClickDelegate(GameObject go)
    {
        try
        {
            // Unlike the other handlers, this one passes the event's own go to Lua instead of
            // m_GameObjectRef.
            this.CallMemberG(m_callbackLuaFunc, m_callbackLuaClass, go, m_Param);

        }
        catch (Exception e)
        {
            ULDebug.LogError(string.Format("游戏物体{0} 的回掉接口中存在错误", go.name));
            ULDebug.LogError(e.ToString());
        }

    }
    private void FloatDelegate(GameObject go, float delta)
    {
        try
        {
            this.CallMemberG(m_callbackLuaFunc, m_callbackLuaClass, m_GameObjectRef, delta, m_Param);

        }
        catch (Exception e)
        {
            ULDebug.LogError(string.Format("游戏物体{0} 的回掉接口中存在错误", go.name));
            ULDebug.LogError(e.ToString());
        }

    }
    private void VectorDelegate(GameObject go, Vector2 delta)
    {
        try
        {
            this.CallMemberG(m_callbackLuaFunc, m_callbackLuaClass, m_GameObjectRef, delta, m_Param);

        }
        catch (Exception e)
        {
            ULDebug.LogError(string.Format("游戏物体{0} 的回掉接口中存在错误", go.name));
            ULDebug.LogError(e.ToString());
        }

    }
    private void ObjectDelegate(GameObject go, GameObject obj)
    {
        try
        {
            this.CallMemberG(m_callbackLuaFunc, m_callbackLuaClass, m_GameObjectRef, obj, m_Param);
        }
        catch (Exception e)
        {
            ULDebug.LogError(string.Format("游戏物体{0} 的回掉接口中存在错误", go.name));
            ULDebug.LogError(e.ToString());
        }

    }
    private void IntIntDelegate(GameObject go, int index, int realIndex)
    {
        try
        {
            // The extra parameter is not passed here; the two indices take its place.
            this.CallMemberG(m_callbackLuaFunc, m_callbackLuaClass, m_GameObjectRef,index, realIndex);
        }
        catch (Exception e)
        {
            ULDebug.LogError(string.Format("游戏物体{0} 的回掉接口中存在错误", go.name));
            ULDebug.LogError(e.ToString());
        }
    }

    private void KeyCodeDelegate(GameObject go, KeyCode key)
    {
        try
        {
        }
        catch (Exception e)
        {
            ULDebug.LogError(string.Format("游戏物体{0} 的回掉接口中存在错误", go.name));
            ULDebug.LogError(e.ToString());
        }
    }
    private void UnrefLuaHandel()
    {
        //删除对相关资源的引用
        m_GameObjectRef = null;

        m_callbackLuaClass = null;

        //解除物体对回掉函数的引用
        if (m_callbackLuaFunc != null)
        {
            // Ends any open call state on the handle before disposing it and clearing the field.
            m_callbackLuaFunc.EndPCall();
            m_callbackLuaFunc.Dispose();
            m_callbackLuaFunc = null;
        }

        if (m_Param != null)
        {
            // Only parameters that implement IDisposable are disposed; other values are left as
            // they are.
            IDisposable objD = m_Param as IDisposable;
            if (objD != null)
            {
                objD.Dispose();
                objD = null;
            }
        }
    }
    #endregion

    /// <summary>
    /// Go reads this to match or reuse components. It is None before the first Listener and after
    /// UnListener.
    /// </summary>
    public UIEventType CurrEventType
    {
        get
        {
            return m_tp;
        }
    }
}
