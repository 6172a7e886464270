/*
 * Keeps UI horse models that are cached per window and parent, loads them one at a time, and
 * exposes the operations to Lua. CreateUIHorse either reuses a cached model or queues a new one,
 * and a single coroutine drains the queue. For each queued model the coroutine loads packets,
 * instantiates the prefab, registers the result in the cache through CreateHorseCallBack and then
 * notifies Lua. Only one cached model is active at a time, and the cache keeps at most 10 entries.
 * Models are disposed when the cache evicts them, when their parent vanishes during loading, or
 * when their window is lost or destroyed.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using LuaInterface;

public class UI_CreateHorseModel
{
    /// <summary>
    /// Models waiting to load, in first-in first-out order. Only coCreateUIHorse removes entries
    /// from it.
    /// </summary>
    private Queue<UIModelHorse> mWaitingLoad = new Queue<UIModelHorse>();
    /// <summary>
    /// Loaded models, oldest first. Entries are added only by CreateHorseCallBack, after
    /// instantiation, so each entry has m_obj set when it is added.
    /// </summary>
    private List<UIModelHorse> mMeshObjList = new List<UIModelHorse>();

    public UI_CreateHorseModel() { }

    private static UI_CreateHorseModel inst = null;

    private static SharpEventCallback m_WndDestroyCallBack;
    /// <summary>
    /// The first access creates the instance and registers WndDestroyCallBack once with
    /// WndManage.OnLostInstance, so models of a lost window get disposed.
    /// </summary>
    public static UI_CreateHorseModel Single
    {
        get
        {
            if (inst == null)
            {
                inst = new UI_CreateHorseModel();

                m_WndDestroyCallBack = new SharpEventCallback(WndDestroyCallBack);
                WndManage.OnLostInstance.AddCallback(m_WndDestroyCallBack);
            }

            return inst;
        }
    }

    /// <summary>
    /// Called by coCreateUIHorse with objs built as { model, instantiated object }.
    /// </summary>
    void CreateHorseCallBack(object[] objs)
    {
        UIModelHorse model = (UIModelHorse)objs[0];
        GameObject map_Obj = (GameObject)objs[1];

        // Every newly loaded object gets its own UISysParticleQue, with its update delayed by 0.5
        // seconds.
        UISysParticleQue widget = map_Obj.AddComponent<UISysParticleQue>();
        widget.DelayUpdate(0.5f);

        // This loop is not filtered by window, so showing this model hides every other cached
        // model, in all windows.
        bool isSame = false;
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] == model)
            {
                isSame = true;
                mMeshObjList[i].m_obj.SetActive(true);
            }
            else
            {
                mMeshObjList[i].m_obj.SetActive(false);
            }
        }

        if (!isSame)
        {
            model.m_obj.SetActive(true);
            mMeshObjList.Add(model);
            // Eviction example: adding the 11th model makes Count 11, so the oldest entry at index
            // 0 is disposed and removed, leaving 10.
            if (mMeshObjList.Count > 10)
            {
                mMeshObjList[0].Dispose();
                mMeshObjList.RemoveAt(0);
            }
        }
    }

    bool m_coIsRuning = false;
    /// <summary>
    /// Processes one model at a time. The parent is read before loading because loading can span
    /// many frames.
    /// </summary>
    IEnumerator coCreateUIHorse()
    {
        while (mWaitingLoad.Count > 0)
        {
            UIModelHorse model = mWaitingLoad.Dequeue();
            GameObject parent = model.m_parent;
            IEnumerator it = model.LoadPackets();
            // Steps LoadPackets by hand and yields null once per step, so the runner waits one
            // frame per step and never sees the inner yielded values.
            while (it.MoveNext()) { yield return null; }
            // Unity reports a destroyed parent as null. In that case the model is disposed and
            // never enters the cache.
            if (parent == null)
            {
                model.Dispose();
                continue;
            }
            // The prefab comes from dependPackets[1], so the config needs at least two packets.
            // The asset name is DisplayName plus ".prefab".
            GameObject map_Obj = GameObjectExtension.InstantiateFromPacket(model.ModelInfo.dependPackets[1], model.ModelInfo.DisplayName + ".prefab", parent);
            if (map_Obj == null)
            {
                // An exception here ends the coroutine, so m_coIsRuning is reset first. The next
                // CreateUIHorse call then starts a new loader for the models still queued.
                m_coIsRuning = false;
                throw new Exception(string.Format("实例化关卡模型错误， packet:{0} wndName:{1}", model.ModelInfo.dependPackets[1], model.ModelInfo.DisplayName));
            }
            // Re-parents the object and resets its local transform, so it sits at the parent's
            // origin with unit scale and no rotation.
            map_Obj.transform.parent = parent.transform;
            map_Obj.transform.localScale = Vector3.one;
            map_Obj.transform.localEulerAngles = Vector3.zero;
            map_Obj.transform.localPosition = Vector3.zero;
            map_Obj.name = model.ModelInfo.DisplayName;
            model.m_obj = map_Obj;

            // The C# callback runs before Lua, so by the time Lua receives the object it is
            // already cached and active.
            if (model.callBack != null)
            {
                model.callBack(new object[] { model, map_Obj });
            }

            // Lua receives two values: luaObj, then the new GameObject.
            if (model.luaFun != null)
            {
                model.luaFun.BeginPCall();
                model.luaFun.Push(model.luaObj);
                model.luaFun.Push(map_Obj);
                model.luaFun.PCall();
                model.luaFun.EndPCall();
            }
        }
        // The flag is cleared after the queue is empty. This lets CreateUIHorse tell whether
        // a new coroutine is needed.
        m_coIsRuning = false;
    }
    /// <summary>
    /// The cache key is horse ID, window name and parent. On a hit with a loaded object, this shows
    /// it, hides the others, delays the particle update and calls Lua at once. On a miss, it queues
    /// a load and Lua is called later from the coroutine. A hit whose m_obj is still null does
    /// nothing.
    /// </summary>
    public void CreateUIHorse(int horseID, GameObject parent, string wndName, object luaObj, LuaFunction luaFun)
    {
        UIModelHorse _gameObj = GetMeshInfo(horseID, wndName, parent);
        if (_gameObj != null)
        {
            if (_gameObj.m_obj != null)
            {
                for (int i = 0; i < mMeshObjList.Count; i++)
                {
                    if (mMeshObjList[i] == _gameObj)
                    {
                        mMeshObjList[i].m_obj.SetActive(true);
                    }
                    else
                    {
                        mMeshObjList[i].m_obj.SetActive(false);
                    }
                }

                UISysParticleQue _mesh = _gameObj.m_obj.GetComponent<UISysParticleQue>();
                if (_mesh != null)
                {
                    _mesh.DelayUpdate(0.5f);
                }

                if (luaFun != null)
                {
                    luaFun.BeginPCall();
                    luaFun.Push(luaObj);
                    luaFun.Push(_gameObj.m_obj);
                    luaFun.PCall();
                    luaFun.EndPCall();
                }

                return;
            }
        }
        else
        {
            // The display config is looked up by horseID.
            UIModelHorseInfo config = MonoEX.Singleton<SData_UIModelHorseDisplay>.Single.Get(horseID);
            _gameObj = new UIModelHorse(config, parent, wndName, luaObj, luaFun, CreateHorseCallBack);
            mWaitingLoad.Enqueue(_gameObj);
            // Only one loader coroutine runs at a time. Later requests just join the queue.
            if (!m_coIsRuning)
            {
                m_coIsRuning = true;
                MonoEX.SingletonAuto<MonoEX.CoroutineManage>.Single.StartCoroutine(coCreateUIHorse());
            }
        }
    }

    /// <summary>
    /// Returns the first cached object matching the window and horse ID, with any parent. Returns
    /// null when nothing matches.
    /// </summary>
    public GameObject GetUIHorseObj(int horseID, string wndName)
    {
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] != null && mMeshObjList[i].m_wndName == wndName && mMeshObjList[i].ModelInfo.ID == horseID)
            {
                return mMeshObjList[i].m_obj;
            }
        }
        return null;
    }

    /// <summary>
    /// Changes the layer only of objects under go that hold a SkinnedMeshRenderer. All other
    /// children keep their layer.
    /// </summary>
    public void SetLayer(GameObject go, string layerstr)
    {
        if (go != null)
        {
            SkinnedMeshRenderer[] _smrArr = go.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int j = 0; j < _smrArr.Length; j++)
            {
                _smrArr[j].gameObject.layer = LayerMask.NameToLayer(layerstr);
            }
        }
    }

    /// <summary>
    /// Unlike GetUIHorseObj, this also matches the parent and requires the object to be active, so
    /// it returns the model currently shown.
    /// </summary>
    public GameObject GetUIHorseObjByParent(string wndName, GameObject paret)
    {
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] != null && mMeshObjList[i].m_wndName == wndName && mMeshObjList[i].m_parent == paret && mMeshObjList[i].m_obj != null && mMeshObjList[i].m_obj.activeSelf)
            {
                return mMeshObjList[i].m_obj;
            }
        }
        return null;
    }

    /// <summary>
    /// 当窗口没有打开的时候不此方法
    /// </summary>
    public void UpdateMeshQue(int heroID, string wndName)
    {
        // The heroID is matched against ModelInfo.ID of the cached horses.
        GameObject _gameObj = Single.GetUIHorseObj(heroID, wndName);
        if (_gameObj != null)
        {
            UISysParticleQue _mesh = _gameObj.GetComponent<UISysParticleQue>();
            if (_mesh != null)
            {
                _mesh.ResetRenderQueue();
            }
        }
    }

    /// <summary>
    /// 当窗口已经在打开状态的时候使用
    /// </summary>
    public void UpdateWndMeshQue(string wndName)
    {
        // Resets the render queue of every loaded model in the window, whatever its parent.
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] != null && mMeshObjList[i].m_wndName == wndName && mMeshObjList[i].m_obj != null)
            {
                UISysParticleQue _mesh = mMeshObjList[i].m_obj.GetComponent<UISysParticleQue>();
                if (_mesh != null)
                {
                    _mesh.ResetRenderQueue();
                }
            }
        }
    }

    /// <summary>
    /// 当开窗前先增加ques 则可以叠加模型层级
    /// </summary>
    /// <param name="wndName">窗口名</param>
    /// <param name="parent">父节点</param>
    /// <param name="queNum">增加层级数量</param>
    public void SetWndMeshQue(string wndName, GameObject parent, int queNum)
    {
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] != null && mMeshObjList[i].m_wndName == wndName && mMeshObjList[i].m_parent == parent && mMeshObjList[i].m_obj != null)
            {
                UISysParticleQue _mesh = mMeshObjList[i].m_obj.GetComponent<UISysParticleQue>();
                if (_mesh != null)
                {
                    // m_AddQueue accumulates across calls. For example, calls with 2 and then 3
                    // leave it 5 higher than before.
                    _mesh.m_AddQueue += queNum;
                    _mesh.ResetRenderQueue();
                }
            }
        }
    }

    /// <summary>
    /// 清理全部
    /// </summary>
    public void DestroyAll()
    {
        // Disposes only cached models. Models still in mWaitingLoad keep loading and are added to
        // the cache afterwards.
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] != null)
            {
                mMeshObjList[i].Dispose();
            }
        }
        mMeshObjList.Clear();
    }

    public void DestroyAllbyWnd(string wndName)
    {
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] != null && mMeshObjList[i].m_wndName == wndName)
            {
                mMeshObjList[i].Dispose();
                mMeshObjList.RemoveAt(i);
                // Steps back after RemoveAt so the element shifted into slot i is checked too. For
                // example, if entries 0 and 1 both match, removing entry 0 moves the former entry
                // 1 to slot 0, and i returns to 0.
                i--;
            }
        }
    }

    /// <summary>
    /// Static so it can serve as the window-loss event callback. It always acts on Single.
    /// </summary>
    public static void WndDestroyCallBack(object obj)
    {
        // The direct cast throws for a non-Wnd argument. A null argument passes the cast and is
        // ignored.
        Wnd _wnd = (Wnd)obj;
        if (_wnd != null)
        {
            Single.DestroyAllbyWnd(_wnd.Name);

        }
    }

    /// <summary>
    /// Removes the entries matching both window and parent, using the same index step-back as
    /// DestroyAllbyWnd.
    /// </summary>
    private void DestroyByParent(string wndName, GameObject parent)
    {
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] != null && mMeshObjList[i].m_wndName == wndName && mMeshObjList[i].m_parent == parent)
            {
                mMeshObjList[i].Dispose();
                mMeshObjList.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// The cache lookup used by CreateUIHorse. It returns the first entry matching window, parent
    /// and ID, or null.
    /// </summary>
    private UIModelHorse GetMeshInfo(int heroID, string wndName, GameObject parent)
    {
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] != null && mMeshObjList[i].m_wndName == wndName && mMeshObjList[i].m_parent == parent && mMeshObjList[i].ModelInfo.ID == heroID)
            {
                return mMeshObjList[i];
            }
        }
        return null;
    }
}


/// <summary>
/// ToLua binding. Each wrapper checks the argument count and types, converts the arguments, calls
/// the instance or static method, and turns C# exceptions into Lua errors through toluaL_exception.
/// </summary>
public class UI_CreateHorseModelWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UI_CreateHorseModel), typeof(System.Object), null);
        L.RegFunction("CreateUIHorse", CreateUIHorse);
        L.RegFunction("GetUIHorseObj", GetUIHorseObj);
        L.RegFunction("SetLayer", SetLayer);
        L.RegFunction("GetUIHorseObjByParent", GetUIHorseObjByParent);
        L.RegFunction("UpdateMeshQue", UpdateMeshQue);
        L.RegFunction("UpdateWndMeshQue", UpdateWndMeshQue);
        L.RegFunction("SetWndMeshQue", SetWndMeshQue);
        L.RegFunction("DestroyAll", DestroyAll);
        L.RegFunction("DestroyAllbyWnd", DestroyAllbyWnd);
        L.RegFunction("WndDestroyCallBack", WndDestroyCallBack);
        L.RegFunction("New", _CreateUI_CreateHorseModel);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // Single is read-only from Lua because its setter is null.
        L.RegVar("Single", get_Single, null);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateUI_CreateHorseModel(IntPtr L)
    {
        try
        {
            // New accepts no arguments, and any argument raises a Lua error. The instance it
            // creates is separate from Single and is not hooked to window loss.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                UI_CreateHorseModel obj = new UI_CreateHorseModel();
                ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UI_CreateHorseModel.New");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateUIHorse(IntPtr L)
    {
        try
        {
            // Six stack slots: the instance at index 1, then five arguments.
            ToLua.CheckArgsCount(L, 6);
            UI_CreateHorseModel obj = (UI_CreateHorseModel)ToLua.CheckObject<UI_CreateHorseModel>(L, 1);
            // luaL_checknumber returns a double, and the int cast truncates toward zero, so 3.9
            // becomes 3.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
            string arg2 = ToLua.CheckString(L, 4);
            // ToVarObject takes any Lua value as luaObj, without a type check.
            object arg3 = ToLua.ToVarObject(L, 5);
            LuaFunction arg4 = ToLua.CheckLuaFunction(L, 6);
            obj.CreateUIHorse(arg0, arg1, arg2, arg3, arg4);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetUIHorseObj(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            UI_CreateHorseModel obj = (UI_CreateHorseModel)ToLua.CheckObject<UI_CreateHorseModel>(L, 1);
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            string arg1 = ToLua.CheckString(L, 3);
            UnityEngine.GameObject o = obj.GetUIHorseObj(arg0, arg1);
            ToLua.PushSealed(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetLayer(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            UI_CreateHorseModel obj = (UI_CreateHorseModel)ToLua.CheckObject<UI_CreateHorseModel>(L, 1);
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
            string arg1 = ToLua.CheckString(L, 3);
            obj.SetLayer(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetUIHorseObjByParent(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            UI_CreateHorseModel obj = (UI_CreateHorseModel)ToLua.CheckObject<UI_CreateHorseModel>(L, 1);
            string arg0 = ToLua.CheckString(L, 2);
            UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
            UnityEngine.GameObject o = obj.GetUIHorseObjByParent(arg0, arg1);
            ToLua.PushSealed(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateMeshQue(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            UI_CreateHorseModel obj = (UI_CreateHorseModel)ToLua.CheckObject<UI_CreateHorseModel>(L, 1);
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            string arg1 = ToLua.CheckString(L, 3);
            obj.UpdateMeshQue(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateWndMeshQue(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            UI_CreateHorseModel obj = (UI_CreateHorseModel)ToLua.CheckObject<UI_CreateHorseModel>(L, 1);
            string arg0 = ToLua.CheckString(L, 2);
            obj.UpdateWndMeshQue(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetWndMeshQue(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 4);
            UI_CreateHorseModel obj = (UI_CreateHorseModel)ToLua.CheckObject<UI_CreateHorseModel>(L, 1);
            string arg0 = ToLua.CheckString(L, 2);
            UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
            int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
            obj.SetWndMeshQue(arg0, arg1, arg2);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DestroyAll(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            UI_CreateHorseModel obj = (UI_CreateHorseModel)ToLua.CheckObject<UI_CreateHorseModel>(L, 1);
            obj.DestroyAll();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DestroyAllbyWnd(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            UI_CreateHorseModel obj = (UI_CreateHorseModel)ToLua.CheckObject<UI_CreateHorseModel>(L, 1);
            string arg0 = ToLua.CheckString(L, 2);
            obj.DestroyAllbyWnd(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int WndDestroyCallBack(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            // No instance slot here because the target is static, so the window object is at index
            // 1.
            System.Object arg0 = ToLua.ToVarObject(L, 1);
            UI_CreateHorseModel.WndDestroyCallBack(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Single(IntPtr L)
    {
        try
        {
            // Returns the shared instance. If it does not exist yet, this creates it and registers
            // the window-loss hook.
            ToLua.PushObject(L, UI_CreateHorseModel.Single);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
