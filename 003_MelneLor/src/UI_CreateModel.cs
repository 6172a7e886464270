/*
 * Keeps a small cache of 3D models shown inside UI windows, each identified by window name, parent
 * object and hero ID. CreateUIHero either reactivates a cached model at once or queues a new
 * UIModel for a single coroutine. That coroutine loads the model's packets, instantiates the
 * prefab under the parent, and passes the result to CreateHeroCallBack and then to an optional Lua
 * function. The first access to Single subscribes to window loss, so models belonging to a closed
 * window are disposed. The remaining methods look up cached objects or adjust their
 * UISysParticleQue render queues.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MonoEX;
using LuaInterface;
using UnityEngine;

public class UI_CreateModel {
    /// <summary>
    /// Holds the delegate that Single registers with WndManage.OnLostInstance.
    /// </summary>
    private static SharpEventCallback m_WndDestroyCallBack;

    /// <summary>
    /// True while coCreateUIHero is running. CreateUIHero sets it, and the coroutine's finally
    /// block clears it, so only one loader runs at a time.
    /// </summary>
    private bool m_coIsRuning = false;
    /// <summary>
    /// New models waiting to load, in FIFO order. CreateUIHero fills it and coCreateUIHero drains
    /// it.
    /// </summary>
    private Queue<UIModel> mWaitingLoad = new Queue<UIModel>();
    /// <summary>
    /// Loaded models, oldest first. CreateHeroCallBack caps the count at five.
    /// </summary>
    private List<UIModel> mMeshObjList = new List<UIModel>();

    private static UI_CreateModel inst = null;
    public static UI_CreateModel Single
    {
        // Creating the instance lazily also registers WndDestroyCallBack, and it does so only when
        // a new instance is made.
        get {
            if (inst == null)
            {
                inst = new UI_CreateModel();
                m_WndDestroyCallBack = new SharpEventCallback(WndDestroyCallBack);
                WndManage.OnLostInstance.AddCallback(m_WndDestroyCallBack);
            }
            return inst;
        }
    }
	
	/// <summary>
	/// The coroutine calls this with { model, instantiated object }. It puts the object on the "UI"
	/// layer and attaches a particle-queue component with a 0.5 s delayed update. It then
	/// deactivates every cached model except this one.
	/// </summary>
	private void CreateHeroCallBack(object[] objs)
    {	
        UIModel model = (UIModel)objs[0];
        GameObject ret_obj = (GameObject)objs[1];
		ret_obj.layer = LayerMask.NameToLayer("UI");
        UISysParticleQue quepart = ret_obj.AddComponent<UISysParticleQue>();
        quepart.isAlwaysUpdated = true;
        quepart.DelayUpdate(0.5f);

        bool ret = false;
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] == model)
            {
                ret = true;
                mMeshObjList[i].m_obj.SetActive(true);
            }
            else
            {
                mMeshObjList[i].m_obj.SetActive(false);
            }
        }
        // A freshly loaded model is not in the list yet, so it is appended here. When that makes
        // six entries, entry 0 (the oldest) is disposed and removed, which brings the count back
        // to five.
        if (ret == false)
        {
            model.m_obj.SetActive(true);
            mMeshObjList.Add(model);
            if (mMeshObjList.Count > 5)
            {
                mMeshObjList[0].Dispose();
                mMeshObjList.RemoveAt(0);
            }
        }
    }

    private IEnumerator coCreateUIHero()
    {
        try
        {
        // Count is checked again on each pass, so models enqueued during a yield are handled by
        // this same run.
        while (mWaitingLoad.Count > 0)
        {
            UIModel model = mWaitingLoad.Dequeue();
            GameObject parent = model.m_parent;
            // Advances the model's packet loading one step per frame instead of blocking.
            IEnumerator it = model.LoadPackets();
            while (it.MoveNext())
            {
                yield return null;
            }

            // The prefab "<DisplayName>.prefab" comes from dependPackets[1]. If it cannot be
            // instantiated, the throw ends the coroutine and any models still queued wait for the
            // next CreateUIHero to start a new run.
            GameObject map_Obj = GameObjectExtension.InstantiateFromPacket(model.ModelInfo.dependPackets[1], model.ModelInfo.DisplayName + ".prefab", parent);
            if (map_Obj == null)
            {
                throw (new Exception(string.Format("实例化关卡模型错误， packet:{0} wndName:{1}", model.ModelInfo.dependPackets[1], model.ModelInfo.DisplayName)));
            }
            // Reparents the object, resets its local rotation and position, and applies
            // MoXingScale uniformly on all three axes.
            map_Obj.transform.parent = parent.transform;
            map_Obj.transform.localScale = new Vector3(model.ModelInfo.MoXingScale, model.ModelInfo.MoXingScale, model.ModelInfo.MoXingScale);
            map_Obj.transform.localEulerAngles = Vector3.zero;
            map_Obj.transform.localPosition = Vector3.zero;
            map_Obj.name = model.ModelInfo.DisplayName;
            model.m_obj = map_Obj;

            // callBack runs before the Lua function, so by the time Lua receives the object it is
            // already cached and active.
            if (model.callBack != null)
            {
                model.callBack(new object[] { model, map_Obj });
            }

            if (model.luaFun != null)
            {
                model.luaFun.BeginPCall();
                model.luaFun.Push(model.luaObj);
                model.luaFun.Push(map_Obj);
                model.luaFun.PCall();
                model.luaFun.EndPCall();
            }
        }
        // Cleared after the queue drains. CreateUIHero enqueues without starting a second
        // coroutine while this is true. If an exception leaves the loop early, it is still
        // cleared.
        }
        finally
        {
            m_coIsRuning = false;
        }
    }

    //luaFun: function(luaObj, gameObj)
    public void CreateUIHero(int heroID, GameObject parent, string wndName, object luaObj, LuaFunction luaFun)
    {
        // A cached model with a live object is shown alone, its particle update delay is
        // restarted, and Lua is called synchronously. An uncached model is queued, and Lua is
        // called later from the coroutine. A cached entry whose object is null makes the call do
        // nothing.
        UIModel model = GetMeshInfo(heroID, wndName, parent);
        if (model != null)
        {
            if (model.m_obj != null)
            {
                for (int i = 0; i < mMeshObjList.Count; i++)
                {
                    if (mMeshObjList[i] == model)
                    {
                        mMeshObjList[i].m_obj.SetActive(true);
                    }
                    else
                    {
                        mMeshObjList[i].m_obj.SetActive(false);
                    }
                }

                UISysParticleQue quepart = model.m_obj.GetComponent<UISysParticleQue>();
                if (quepart != null)
                {
                    quepart.DelayUpdate(0.5f);
                }

                if (luaFun != null)
                {
                    luaFun.BeginPCall();
                    luaFun.Push(luaObj);
                    luaFun.Push(model.m_obj);
                    luaFun.PCall();
                    luaFun.EndPCall();
                }
                return;
            }
        }
        else
        {
            UIModelInfo modelinfo = Singleton<SData_UIModelDisplay>.Single.Get(heroID);
            model = new UIModel(modelinfo, parent, wndName, luaObj, luaFun, CreateHeroCallBack);
            mWaitingLoad.Enqueue(model);
            // Starts the loader only if none is running; otherwise the running loop picks up the
            // new entry.
            if (m_coIsRuning == false) {
                m_coIsRuning = true;
                SingletonAuto<CoroutineManage>.Single.StartCoroutine(coCreateUIHero());
            }
        }
    }

    /// <summary>
    /// Returns the first match on window and hero ID regardless of parent, or null if there is
    /// none.
    /// </summary>
    public GameObject GetUIHeroObj(int heroID, string wndName)
    {
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] != null &&
                mMeshObjList[i].m_wndName == wndName &&
                mMeshObjList[i].ModelInfo.ID == heroID)
            {
                return mMeshObjList[i].m_obj;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches on window and parent, and returns only an object that is currently active.
    /// </summary>
    public GameObject GetUIHeroObjByParent(string wndName, GameObject paret)
    {
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] != null &&
                mMeshObjList[i].m_wndName == wndName &&
                mMeshObjList[i].m_parent == paret &&
                mMeshObjList[i].m_obj != null &&
                mMeshObjList[i].m_obj.activeSelf == true)
            {
                return mMeshObjList[i].m_obj;
            }
        }
        return null;
    }

    /// <summary>
    /// Does nothing when no object is cached for this hero and window.
    /// </summary>
    public void UpdateMeshQue(int heroID, string wndName)
    {
        var heroObj = Single.GetUIHeroObj(heroID, wndName);
        if (heroObj != null)
        {
            UISysParticleQue que = heroObj.GetComponent<UISysParticleQue>();
            que.ResetRenderQueue();
        }
    }

    public void UpdateWndMeshQue(string wndName)
    {
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] != null &&
                mMeshObjList[i].m_wndName == wndName &&
                mMeshObjList[i].m_obj != null)
            {
                UISysParticleQue que = mMeshObjList[i].m_obj.GetComponent<UISysParticleQue>();
                que.ResetRenderQueue();
            }
        }
    }

    /// <summary>
    /// queNum is added to m_AddQueue, so the offset accumulates. Calling this twice with 10 raises
    /// it by 20 in total.
    /// </summary>
    public void SetWndMeshQue(string wndName,GameObject parent, int queNum)
    {
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] != null &&
                mMeshObjList[i].m_wndName == wndName &&
                mMeshObjList[i].m_parent == parent &&
                mMeshObjList[i].m_obj != null)
            {
                UISysParticleQue que = mMeshObjList[i].m_obj.GetComponent<UISysParticleQue>();
                que.m_AddQueue = que.m_AddQueue + queNum;
                que.ResetRenderQueue();
            }
        }
    }

    /// <summary>
    /// Only loaded models are disposed. Entries still in mWaitingLoad are untouched and are added
    /// once they finish loading.
    /// </summary>
    public void DestroyAll()
    {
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
                // Decrementing i after RemoveAt makes the loop check the element that shifted into
                // slot i.
                mMeshObjList.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Called through WndManage.OnLostInstance with the lost window. It disposes every cached model
    /// whose window name matches.
    /// </summary>
    public static void WndDestroyCallBack(object obj)
    {
        Wnd wnd = (Wnd)obj;
        if (wnd != null)
        {
            Single.DestroyAllbyWnd(wnd.Name);
        }
    }

    /// <summary>
    /// Uses the same remove-and-step-back loop as DestroyAllbyWnd, but also requires the parent to
    /// match.
    /// </summary>
    private void DestroyByParent(string wndName, GameObject parent)
    {
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] != null &&
                mMeshObjList[i].m_wndName == wndName &&
                mMeshObjList[i].m_parent == parent)
            {
                mMeshObjList[i].Dispose();
                mMeshObjList.RemoveAt(i);
                i--;
            }
        }
    }


    /// <summary>
    /// The cache key includes the parent, so the same hero in one window under two parents occupies
    /// two entries.
    /// </summary>
    private UIModel GetMeshInfo(int heroID, string wndName, GameObject parent)
    {
        for (int i = 0; i < mMeshObjList.Count; i++)
        {
            if (mMeshObjList[i] != null &&
                mMeshObjList[i].m_wndName == wndName &&
                mMeshObjList[i].m_parent == parent && 
                mMeshObjList[i].ModelInfo.ID == heroID)
            {
                return mMeshObjList[i];
            }
        }
        return null;
    }
}
