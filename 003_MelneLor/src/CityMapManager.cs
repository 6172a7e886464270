/*
 * Queues map load requests from Lua and loads them one at a time as Unity scenes, calling each
 * request's Lua callback when its scene is ready. LoadMap appends to three parallel lists and
 * starts coLoadMap through the shared coroutine manager if it is not already running; the
 * coroutine takes entries from the front and hands them to SwapScene. SwapScene unloads the
 * current scene before loading the new one, and m_Loading keeps loads from overlapping. Doing,
 * Progress, IsLoadFinish and CurScene let callers poll that state.
 */
using UnityEngine;
using System.Collections;
using LuaInterface;
using System.Collections.Generic;

public class CityMapManager : MonoBehaviour 
{
    /// <summary>
    /// Parallel queues: entry i of each list belongs to the same request, so they are added and
    /// removed together.
    /// </summary>
    private List<int> m_waitMaps = MemoryManage.Create<List<int>>(new List<int>());
    private List<object> m_waitObjs = MemoryManage.Create<List<object>>(new List<object>());
    private List<LuaFunction> m_waitFuncs = MemoryManage.Create<List<LuaFunction>>(new List<LuaFunction>());
    private bool m_coIsRuning = false;

    private static CityMapManager m_inst = null;
    public static CityMapManager Single
    {
        get
        {
            return m_inst;
        }
    }
    public GameObject m_rootCM;
    void Start()
    {
        m_rootCM = gameObject;
        m_inst = this;
    }

    public void LoadMap(int mapID, object luaObj, LuaFunction func)
    {
        // Calls made while the coroutine runs only add to m_waitMaps, and the running loop drains
        // them one entry per frame once no load is pending.
        m_waitMaps.Add(mapID);
        m_waitObjs.Add(luaObj);
        m_waitFuncs.Add(func);

        if (!m_coIsRuning)
        {
            m_coIsRuning = true;
            MonoEX.CoroutineManage.Single.StartCoroutine(coLoadMap(mapID, luaObj, func));
        }
    }

    public bool Doing
    {
        get
        {
            // m_Loading is not read here. After the last entry is handed to SwapScene this can be
            // false while that scene still loads; IsLoadFinish reports that case.
            return m_coIsRuning || m_waitMaps.Count > 0;
        }
    }

    IEnumerator coLoadMap(int mapID, object luaObj,  LuaFunction func)
    {
        while(m_waitMaps.Count > 0)
        {
            while (m_Loading)
                yield return null;

            int nextID = m_waitMaps[0];
            object nextObj = m_waitObjs[0];
            LuaFunction nextFunc = m_waitFuncs[0];
            // First in, first out: requests load in the order LoadMap received them.
            m_waitMaps.RemoveAt(0);
            m_waitObjs.RemoveAt(0);
            m_waitFuncs.RemoveAt(0);

            SwapScene(nextID, nextObj, nextFunc);

            yield return null;
        }

        m_coIsRuning = false;
    }

    public void DestroyMap(int mapID)
    {
        ModelLoader.Single.DestroyMeshByMap(mapID);

        string mapName = SData_SenceDefine.SceneID2LevelName(mapID);
        SceneManage.Single.Unload(mapName);

        // Set to -1 whatever mapID was given, so the next SwapScene does not unload a scene again.
        m_CurrScene = -1;
    }
    

    void SwapScene(int sceneID, object luaObj, LuaFunction OnSwapDone)
    {
        // coLoadMap waits while a load is pending, as m_Loading clears only in the load callback.
        if (m_Loading) return;

        m_Loading = true;

        m_CurrProgress = 0;

        MFAModelManage.Single.Clean();
        GIResourceManage.Single.Clean();
        if (m_CurrScene > 0)
        {
            string mapName = SData_SenceDefine.SceneID2LevelName(m_CurrScene);
            SceneManage.Single.Unload(mapName);

            m_CurrScene = -1;
        }

        // A scene ID of 0 or less only unloads the current scene; no scene loads and OnSwapDone is
        // not called.
        if (sceneID <= 0)
        {
            m_Loading = false;
        }
        else
        {
            MemoryManage.GC();
            MemoryManage.ResourceGC();

            string sceneName = SData_SenceDefine.SceneID2LevelName(sceneID);
            bool additive = false;
            if (sceneID == ClassCfg.MainCityIndex)
            {
                additive = true;
            }
            SceneManage.Single.Load(sceneName, null,
                 UnityEngine.SceneManagement.LoadSceneMode.Additive, 
                delegate ()
             {
                 BackgroundMusicManage.Single.OnSceneJumpDone();
                 LMEvent.PostCityMapLoadFinish(sceneID);
                 m_CurrScene = sceneID;
                 // Cleared before the Lua callback runs, so coLoadMap can start the next queued
                 // entry on its next frame.
                 m_Loading = false;

                 UnityEngine.SceneManagement.SceneManager.SetActiveScene(UnityEngine.SceneManagement.SceneManager.GetSceneByName(sceneName));

                 {
                     GameObject sound = MemoryManage.Create<GameObject>(new GameObject());                     
                     CM_AmbientSound cmSound = sound.AddComponent<CM_AmbientSound>();
                     cmSound.sceneid = sceneID;
                     cmSound.Play();
                 }

                 if (OnSwapDone != null)
                 {
                     // The Lua function receives luaObj first and then sceneID.
                     OnSwapDone.BeginPCall();
                     OnSwapDone.Push(luaObj);
                     OnSwapDone.Push(sceneID);
                     OnSwapDone.PCall();
                     OnSwapDone.EndPCall();
                 }
             }, delegate (float v)
             {
                 m_CurrProgress = v;
             }, additive);
        }
    }

    public bool IsLoadFinish(int mapID)
    {
        // The result depends only on m_Loading, so it is the same for any map ID.
        return !m_Loading;
    }

    public int CurScene()
    {
        return m_CurrScene;
    }

    bool m_Loading = false;
    float m_CurrProgress = 0;

    /// <summary>
    /// -1 means no scene is loaded; SwapScene unloads only IDs above 0.
    /// </summary>
    int m_CurrScene = -1;

    public float Progress
    {
        get
        {
            return m_CurrProgress;
        }
    }
}
