/// <summary>
/// 纵向的模型加载队列，所有场景的模型都会在这里加载
/// 避免加载冲突
/// </summary>
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using LuaInterface;

/// <summary>
/// Receives model-creation requests from Lua, queues them, and loads them one at a time through a
/// single coroutine. Each finished model is parented under its scene slot, dropped onto the ground
/// and registered in a table keyed by slot type, map id and slot id. Other code then looks models
/// up, shows or hides them, or destroys them through that table.
/// </summary>
public class ModelLoader : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so Single returns null for any caller that runs before this component's
    /// Start.
    /// </summary>
    private static ModelLoader m_inst = null;
    /// <summary>
    /// Guards against a second loading coroutine. LoadMesh sets it before starting coLoadMesh, and
    /// coLoadMesh clears it when the queue is empty.
    /// </summary>
    private bool m_coIsRuning = false;//协程是否已经运行
    /// <summary>
    /// Holds the entry that coLoadMesh has already taken off the queue. Purging by CreateMesh or
    /// DestroyMeshByMap therefore never reaches it.
    /// </summary>
    private MeshObj m_curLoadMeshObj = null;//当前正在加载的mesh数据
    /// <summary>
    /// Holds the handle returned by the coroutine manager when the loading loop starts.
    /// </summary>
    private MonoEX.Coroutine m_curCoroutine = null;
    /// <summary>
    /// Only slot types accepted by InsertDict get an entry here, so slot_player never appears. The
    /// inner dictionaries are created on first insert and are left in place, possibly empty, after
    /// their models are destroyed.
    /// </summary>
    private Dictionary<SlotType, Dictionary<int, Dictionary<string, MeshObj>>> m_InstDict = new Dictionary<SlotType, Dictionary<int, Dictionary<string, MeshObj>>>();//key1:slotType key2:mapid key3:slotid value:有效的实例mesh数据
    /// <summary>
    /// A first-in, first-out queue: LoadMesh appends at the end and coLoadMesh always takes index
    /// 0.
    /// </summary>
    private List<CatchMeshObj> m_waitLoadMeshs = MemoryManage.Create<List<CatchMeshObj>>(new List<CatchMeshObj>());//等待加载的mesh数据缓存
     
    void Start()
    {
        // Publishes this instance as the shared loader.
        m_inst = this;
    }

    public static ModelLoader Single
    {
        get
        {
            return m_inst;
        }
    }

    /// <summary>
    /// 创建mesh
    /// </summary>
    public void CreateMesh(LuaTable luaTable, object luaObj, LuaFunction luaFun)
    {
        // The table is read with Lua's 1-based indices 1 to 4, so any table with fewer than four
        // entries is rejected before parsing.
        if (luaTable == null || luaTable.Length < 4)
        {
            CLog.LogError("ModelLoader.CreateMesh luaTable == null or luaTable.Length < 4");
            return;
        }

        // int.Parse throws a FormatException when an entry is not a whole number, which aborts the
        // request before anything is queued.
        int mapID = int.Parse(luaTable[1].ToString());
        string slotID = luaTable[2].ToString();
        int mType = int.Parse(luaTable[3].ToString());
        // The parsed number is cast to SlotType without a range check. A value outside the enum is
        // never stored by InsertDict and falls to the default branch in FindMonsterMSlot.
        SlotType sType = (SlotType)int.Parse(luaTable[4].ToString());

        // A model that is already loaded for the same map, slot and type is destroyed first, so a
        // new request replaces it rather than stacking on top of it.
        MeshObj meshObj = GetMeshObj(mapID, slotID, sType);
        if (meshObj != null)
        {
            DestroyMesh(meshObj);
            meshObj = null;
        }
        // Walks the queue backwards so that RemoveAt does not shift unvisited entries. This drops
        // every earlier pending request for the same key, so only the newest request is loaded.
        for (int i = m_waitLoadMeshs.Count - 1; i >= 0; i--)
        {
            MeshObj waitMesh = m_waitLoadMeshs[i].meshObj;
            if (waitMesh.ID == mapID && waitMesh.SlotID == slotID && waitMesh.SType == sType)
            {
                waitMesh.Dispose();
                m_waitLoadMeshs[i].Dispose();
                m_waitLoadMeshs.RemoveAt(i);
            }
        }

        //先放进等待队列
        meshObj = MemoryManage.Create<MeshObj>(new MeshObj(mapID, slotID, mType, -1, sType));
        // The new mesh object is handed to LoadMesh together with the Lua arguments, which go back
        // to the Lua callback once loading ends.
        LoadMesh(meshObj, luaTable, luaObj, luaFun);
    }

    /// <summary>
    /// 加载模型
    /// </summary>
    private void LoadMesh(MeshObj meshObj, LuaTable luaTable, object luaObj, LuaFunction luaFun)
    {
        // Bundles the Lua table, object and function with the mesh object so the callback can
        // receive them after loading.
        CatchMeshObj catchObj = MemoryManage.Create<CatchMeshObj>(new CatchMeshObj(meshObj, luaTable, luaObj, luaFun));
        m_waitLoadMeshs.Add(catchObj);
        // If the loop is already running, it picks up the new entry by itself, because it checks
        // the queue count on every pass.
        if (!m_coIsRuning)
        {
            m_coIsRuning = true;
            m_curCoroutine = MonoEX.CoroutineManage.Single.StartCoroutine(coLoadMesh());
        }
    }

    /// <summary>
    /// 加载模型
    /// </summary>
    IEnumerator coLoadMesh()
    {
        // Counts created models so that the loop can yield one frame after every fifth model.
        int createNum = 0;
        // The count is read again on each pass, so entries added while the coroutine is suspended
        // are still processed before it ends.
        while (m_waitLoadMeshs.Count > 0)
        {
            CatchMeshObj curCMeshObj = m_waitLoadMeshs[0];
            m_waitLoadMeshs.RemoveAt(0);
            m_curLoadMeshObj = curCMeshObj.meshObj;
            LuaTable luaTable = curCMeshObj.luaTab;
            object luaObj = curCMeshObj.luaObj;
            LuaFunction luaFun = curCMeshObj.luaFun;

            // An entry with no PlayInfo is logged and dropped. Its Lua callback is never called,
            // and it does not count toward the five-per-frame limit.
            if (m_curLoadMeshObj.PlayInfo == null)
            {
                UnityEngine.Debug.LogError("DisplayInfo is null displayID == " + m_curLoadMeshObj.DisplayID +
                                           " type:" + m_curLoadMeshObj.SType.ToString());
            }
            else
            {
                // Entries whose parent slot cannot be found are skipped by the continue without a
                // yield. A long run of such entries is therefore handled within one frame.
                GameObject monsterSlot = FindMonsterMSlot(m_curLoadMeshObj);
                if (monsterSlot == null)
                {
                    UnityEngine.Debug.LogError("LoadMesh FindMonsterMSlot is null mapID == " + m_curLoadMeshObj.ID +
                                               " type:" + m_curLoadMeshObj.SType.ToString() +
                                               " slotID:" + m_curLoadMeshObj.SlotID);
                    continue;
                }
                // Hero models are created by UI_ModelManager, and their registration and Lua
                // callback happen later in CreateFinishCallBack. This loop does not wait for that
                // call and does not reset m_curLoadMeshObj on this path.
                if (m_curLoadMeshObj.PlayInfo.IsHero == 1)
                {
                    UI_ModelManager.InstantiateAvatar(1, m_curLoadMeshObj.PlayInfo.DisplayName, curCMeshObj, monsterSlot, true, CreateFinishCallBack);
                }
                else
                {
                    // Drives LoadPackets by hand and spends one frame per step. Whatever the inner
                    // enumerator yields is replaced by null, so it only ever waits a frame at a
                    // time.
                    IEnumerator lo = m_curLoadMeshObj.LoadPackets();
                    while (lo.MoveNext())
                        yield return null;
                    GameObject map_Obj = GameObjectExtension.InstantiateFromPacket(m_curLoadMeshObj.PlayInfo.dependPackets[1], m_curLoadMeshObj.PlayInfo.DisplayName + ".prefab", monsterSlot);
                    // When instantiation returns null, the entry is dropped without registering it
                    // or calling Lua.
                    if (map_Obj == null)
                    {
                        continue;
                    }

                    // Unity's == treats a destroyed object as null, so this catches a slot that
                    // was destroyed during the packet-loading frames, after the earlier check
                    // passed.
                    if (monsterSlot == null)
                    {
                        GameObject.DestroyImmediate(map_Obj);
                        continue;
                    }
                    // The local transform is reset under the slot before FallToGround, so the
                    // raycast starts from the slot's x and z.
                    map_Obj.transform.parent = monsterSlot.transform;
                    // Applies the same MoXingScale value on all three axes.
                    map_Obj.transform.localScale = MemoryManage.Create<Vector3>(new Vector3(m_curLoadMeshObj.PlayInfo.MoXingScale, m_curLoadMeshObj.PlayInfo.MoXingScale, m_curLoadMeshObj.PlayInfo.MoXingScale));
                    map_Obj.transform.localEulerAngles = Vector3.zero;
                    map_Obj.transform.localPosition = Vector3.zero;
                    FallToGround(map_Obj);
                    map_Obj.name = m_curLoadMeshObj.PlayInfo.DisplayName;
                    m_curLoadMeshObj.Obj = map_Obj;
                    // Registration can dispose a non-build model whose key is already taken, yet
                    // the Lua callback below still runs for it.
                    InsertDict(m_curLoadMeshObj);
                    if (luaFun != null)
                    {
                        // The Lua function receives luaObj and then luaTable as its two arguments.
                        // The push order sets the parameter order.
                        luaFun.BeginPCall();
                        luaFun.Push(luaObj);
                        luaFun.Push(luaTable);
                        luaFun.PCall();
                        luaFun.EndPCall();
                    }
                    m_curLoadMeshObj = null;
                }
                ++createNum;
                // Yields only after successful creations. For example, with twelve loadable
                // entries it pauses after the fifth and the tenth.
                if (createNum % 5 == 0)
                    yield return null;
            }
        }
        // Cleared only when the queue is drained, so the next LoadMesh call starts a fresh
        // coroutine.
        m_coIsRuning = false;
    }
    /// <summary>
    /// Completion callback for the hero path. Index 1 of objs is the created GameObject and index 2
    /// is the queued entry, which carries the mesh object and the Lua arguments.
    /// </summary>
    private void CreateFinishCallBack(object[] objs)
    {
        GameObject who = (GameObject)objs[1];
        CatchMeshObj catchObj = (CatchMeshObj)objs[2];
        if (catchObj != null && catchObj.meshObj != null)
        {
            catchObj.meshObj.Obj = who;
            InsertDict(catchObj.meshObj);
        }
        // SetAnimation ignores a null object, so this call is harmless when the avatar was not
        // created.
        SetAnimation(who, "huxi");
        // A model that InsertDict rejected for an occupied slot is destroyed already.
        if (who != null)
        {
            FallToGround(who);
        }
        LuaTable luaTable = catchObj.luaTab;
        object luaObj = catchObj.luaObj;
        LuaFunction luaFun = catchObj.luaFun;
        if (luaFun != null)
        {
            luaFun.BeginPCall();
            luaFun.Push(luaObj);
            luaFun.Push(luaTable);
            luaFun.PCall();
            luaFun.EndPCall();
        }
    }

    /// <summary>
    /// 设置动作
    /// </summary>
    public void SetAnimation(GameObject obj, string anim)
    {
        // Both branches set the clip, looping and normal speed. The only difference is that an
        // enabled renderer also has SetLostTime(0.0f) called on it, and a missing renderer is
        // logged.
        if (obj != null)
        {
            MARender mxRender = obj.GetComponent<MARender>();
            if (mxRender != null)
            {
                if (mxRender.enabled)
                {
                    mxRender.SetLostTime(0.0f);
                    mxRender.SetClip(anim);
                    mxRender.IsLoop = true;
                    mxRender.SpeedScale = 1.0f;
                }
                else
                {
                    MARender maRender = obj.GetComponent<MARender>();
                    maRender.SetClip(anim);
                    maRender.IsLoop = true;
                    maRender.SpeedScale = 1.0f;
                }
            }
            else
                UnityEngine.Debug.LogError("ModelLoader SetAnimation MARender is null by object name is " + obj.name);
        }
    }

    /// <summary>
    /// 模型掉到地上
    /// </summary>
    void FallToGround(GameObject obj)
    {
        // Casts down from y = 10000 for up to 100000 units against the SceneGK layer, and keeps x
        // and z. For example, an object at (3, 2, 5) over ground hit at y = 0.5 ends at (3, 0.5,
        // 5). When nothing is hit, the position is unchanged. An undefined layer name gives -1,
        // and in C# 1 << -1 equals 1 << 31.
        Vector3 startPos = obj.transform.position;
        startPos.y = 10000;
        RaycastHit hit;
        if (Physics.Raycast(startPos, Vector3.down, out hit, 100000.0f, 1 << LayerMask.NameToLayer("SceneGK")))
        {
            startPos.y = hit.point.y;
            obj.transform.position = startPos;
        }
    }

    /// <summary>
    /// 将模型放入集合
    /// </summary>
    /// <param name="meshObj"></param>
    private void InsertDict(MeshObj meshObj)
    {
        // A null mesh object is ignored.
        if (meshObj == null)
        {
            return;
        }
        switch (meshObj.SType)
        {
            case SlotType.slot_enemy:
            case SlotType.slot_reward:
            case SlotType.slot_event:
            case SlotType.slot_random:
            case SlotType.slot_guildBox:
            case SlotType.slot_other:
                // These slot types log an error, keep the existing entry and dispose the new one
                // when a slot is already occupied. Only slot_build replaces it; slot_player is
                // never recorded.
                SetMonsterDict(meshObj);
                break;
            case SlotType.slot_build:
                SetBuildDict(meshObj);
                break;
            case SlotType.slot_player:
            default:
                break;
        }
    }

    /// <summary>
    /// 设置怪物的实际散列表
    /// </summary>
    private void SetMonsterDict(MeshObj meshObj)
    {
        // The per-type dictionary is created the first time a model of that type is stored.
        if (!m_InstDict.ContainsKey(meshObj.SType))
        {
            Dictionary<int, Dictionary<string, MeshObj>> dic = new Dictionary<int, Dictionary<string, MeshObj>>();
            m_InstDict.Add(meshObj.SType, dic);
        }
        Dictionary<int, Dictionary<string, MeshObj>> insDic = m_InstDict[meshObj.SType];
        if (insDic.ContainsKey(meshObj.ID))
        {
            if (!insDic[meshObj.ID].ContainsKey(meshObj.SlotID))
            {
                insDic[meshObj.ID].Add(meshObj.SlotID, meshObj);
            }
            else
            {
                CLog.LogError("SetMonsterDict key is already exists " + meshObj.ID + " " + meshObj.SlotID);
                meshObj.Dispose();
            }
        }
        else
        {
            Dictionary<string, MeshObj> dic = MemoryManage.Create<Dictionary<string, MeshObj>>(new Dictionary<string, MeshObj>());
            dic.Add(meshObj.SlotID, meshObj);
            insDic.Add(meshObj.ID, dic);
        }
    }

    /// <summary>
    /// 设置建筑物的实际散列表
    /// </summary>
    /// <param name="meshObj"></param>
    private void SetBuildDict(MeshObj meshObj)
    {
        // Uses indexer assignment, so creating the per-type dictionary cannot throw even if the
        // key appears between the check and the write.
        if (!m_InstDict.ContainsKey(meshObj.SType))
        {
            Dictionary<int, Dictionary<string, MeshObj>> dic = new Dictionary<int, Dictionary<string, MeshObj>>();
            m_InstDict[meshObj.SType] = dic;
        }

        Dictionary<int, Dictionary<string, MeshObj>> insDic = m_InstDict[meshObj.SType];
        if (insDic.ContainsKey(meshObj.ID))
        {
            if (insDic[meshObj.ID].ContainsKey(meshObj.SlotID))
            {
                // The old build model is disposed before its slot is overwritten, and a stored
                // null is tolerated. Clearing existMesh only affects the local variable.
                MeshObj existMesh = insDic[meshObj.ID][meshObj.SlotID];
                if (existMesh != null)
                {
                    existMesh.Dispose();
                    existMesh = null;
                }
                insDic[meshObj.ID][meshObj.SlotID] = meshObj;
            }
            else
            {
                insDic[meshObj.ID].Add(meshObj.SlotID, meshObj);
            }
        }
        else
        {
            Dictionary<string, MeshObj> dic = MemoryManage.Create<Dictionary<string, MeshObj>>(new Dictionary<string, MeshObj>());
            dic.Add(meshObj.SlotID, meshObj);
            insDic.Add(meshObj.ID, dic);
        }
    }

    /// <summary>
    /// 销毁mesh数据
    /// </summary>
    public void DestroyMesh(MeshObj meshObj)
    {
        // The entry is removed by key, not by identity: whatever object sits under the passed
        // object's map, slot and type leaves the table, and only the passed object is disposed. A
        // null argument does nothing.
        if (meshObj == null)
        {
            return;
        }
        Dictionary<int, Dictionary<string, MeshObj>> dict = GetDicts(meshObj.SType);
        if (dict != null)
        {
            if (dict.ContainsKey(meshObj.ID))
            {
                if (dict[meshObj.ID].ContainsKey(meshObj.SlotID))
                {
                    dict[meshObj.ID].Remove(meshObj.SlotID);
                }
            }
        }
        meshObj.Dispose();
    }

    /// <summary>
    /// 销毁mesh数据
    /// </summary>
    public void DestroyMesh(int mapID, string slotID, SlotType stype)
    {
        // Looks the model up by key and disposes the stored object. A key that is absent does
        // nothing.
        Dictionary<int, Dictionary<string, MeshObj>> dict = GetDicts(stype);
        if (dict != null)
        {
            if (dict.ContainsKey(mapID))
            {
                if (dict[mapID].ContainsKey(slotID))
                {
                    MeshObj meshObj = dict[mapID][slotID];
                    dict[mapID].Remove(slotID);
                    meshObj.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// 销毁mesh数据
    /// </summary>
    public void DestroyMeshByMap(int mapID)
    {
        //等待列表中与要删除的地图相同的mesh先销毁
        for (int i = m_waitLoadMeshs.Count - 1; i >= 0; i--)
        {
            // Pending entries for the map are dropped first, so the loading loop does not later
            // create models for a map that is being torn down.
            if (m_waitLoadMeshs[i].meshObj.ID == mapID)
            {
                m_waitLoadMeshs[i].meshObj.Dispose();
                m_waitLoadMeshs[i].Dispose();
                m_waitLoadMeshs.RemoveAt(i);
            }
        }

        // Every stored slot type is purged. slot_player is absent because InsertDict never records
        // it.
        DictMeshDestryByMap(SlotType.slot_enemy, mapID);
        DictMeshDestryByMap(SlotType.slot_event, mapID);
        DictMeshDestryByMap(SlotType.slot_reward, mapID);
        DictMeshDestryByMap(SlotType.slot_random, mapID);
        DictMeshDestryByMap(SlotType.slot_build, mapID);
        DictMeshDestryByMap(SlotType.slot_guildBox, mapID);
        DictMeshDestryByMap(SlotType.slot_other, mapID);
    }

    //销毁散列表中的mesh数据
    private void DictMeshDestryByMap(SlotType sType, int mapID)
    {
        // A type with no table yet has nothing to destroy.
        Dictionary<int, Dictionary<string, MeshObj>> dict = null;
        if (m_InstDict.ContainsKey(sType))
        {
            dict = m_InstDict[sType];
        }
        else
        {
            return;
        }
        if (dict.ContainsKey(mapID))
        {
            // Copies the keys first, because a dictionary cannot be changed while its Keys
            // collection is being enumerated.
            List<string> keys = MemoryManage.Create<List<string>>(new List<string>(dict[mapID].Keys));
            for (int i = 0; i < keys.Count; i++)
            {
                if (dict[mapID].ContainsKey(keys[i]))
                {
                    MeshObj meshObj = dict[mapID][keys[i]];
                    dict[mapID].Remove(keys[i]);
                    meshObj.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// 找到实例化obj的父节点
    /// </summary>
    private GameObject FindMonsterMSlot(MeshObj meshObj)
    {
        // Resolves the scene's root object by level name through GameObject.Find, which only finds
        // active objects. Each slot type then uses its own lookup under that root.
        if (meshObj == null)
        {
            return null;
        }

        string strLevelName = SData_SenceDefine.SceneID2LevelName(meshObj.ID);
        GameObject levelObj = GameObject.Find(strLevelName);
        if (levelObj != null)
        {
            if (meshObj.SType == SlotType.slot_build)
            {
                // Builds the child path from the configured build names for "0" and for the slot
                // id.
                string key = ClassCfg.GetBuildName("0") + "/" + ClassCfg.GetBuildName(meshObj.SlotID);
                Transform trans = levelObj.FindChild(key);
                if (trans != null)
                {
                    return trans.gameObject;
                }
                return null;
            }
            else if (meshObj.SType == SlotType.slot_guildBox)
            {
                // Box slots come from the guild-war scene manager instead of the level hierarchy.
                // The slot id must parse as an integer, or int.Parse throws.
                if (GuildWarSceneMgr.Single != null)
                    return GuildWarSceneMgr.Single.GetObjBox(int.Parse(meshObj.SlotID));
                else
                    return null;
            }
            else if (meshObj.SType == SlotType.slot_other)
            {
                // Follows the same two-part path pattern as builds, but with the names from
                // GetTuiguanNames.
                string key = ClassCfg.GetTuiguanNames("0") + "/" + ClassCfg.GetTuiguanNames(meshObj.SlotID);
                Transform trans = levelObj.FindChild(key);
                if (trans != null)
                {
                    return trans.gameObject;
                }
                return null;
            }
            else
            {
                // The path is the enum name and the slot id, so slot_enemy with slot id "3"
                // becomes "slot_enemy/3".
                Transform trans = levelObj.FindChild(meshObj.SType.ToString() + "/" + meshObj.SlotID);
                if (trans != null && trans.gameObject != null)
                {
                    return trans.gameObject;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 根据场景id、插槽类型、插槽id得到，具体的实例化的物体
    /// </summary>
    /// <param name="mapID">场景id</param>
    /// <param name="slotID">插槽id</param>
    /// <param name="sType">插槽类型</param>
    /// <returns></returns>
    public GameObject GetObjByID(int mapID, string slotID, int sType)
    {
        // Takes the slot type as an int so callers can pass a number directly. It returns null
        // when any level of the lookup is missing.
        Dictionary<int, Dictionary<string, MeshObj>> dict = GetDicts((SlotType)sType);
        if (dict == null)
        {
            return null;
        }

        if (dict.ContainsKey(mapID))        
        {
            Dictionary<string, MeshObj> meshObjs = dict[mapID];
            if (meshObjs != null)
            {
                if (meshObjs.ContainsKey(slotID))
                {
                    if (meshObjs[slotID] != null)
                    {
                        return meshObjs[slotID].Obj;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the registered mesh object, or null. CreateMesh uses it to find a model to replace.
    /// </summary>
    public MeshObj GetMeshObj(int mapID, string slotID, SlotType sType)
    {
        Dictionary<int, Dictionary<string, MeshObj>> dict = GetDicts(sType);
        if (dict == null)
        {
            return null;
        }

        if (dict.ContainsKey(mapID))
        {
            Dictionary<string, MeshObj> meshObjs = dict[mapID];
            if (meshObjs != null)
            {
                if (meshObjs.ContainsKey(slotID))
                {
                    if (meshObjs[slotID] != null)
                    {
                        return meshObjs[slotID];
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 是否显示角色
    /// </summary>
    public void Show(int mapID, string slotID, SlotType sType, bool isShow)
    {
        // Only affects registered models. A request still in the queue is not affected, and
        // unknown keys do nothing.
        Dictionary<int, Dictionary<string, MeshObj>> dict = GetDicts(sType);
        if (dict == null)
        {
            return;
        }

        if (dict.ContainsKey(mapID))
        {
            Dictionary<string, MeshObj> meshObjs = dict[mapID];
            if (meshObjs != null)
            {
                if (meshObjs.ContainsKey(slotID))
                {
                    if (meshObjs[slotID] != null)
                    {
                        if (meshObjs[slotID].Obj != null)
                        {
                            meshObjs[slotID].Obj.SetActive(isShow);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 加载模型队列当前的怪物
    /// </summary>
    public bool IsLoadFinished(int mapID, string slotID, SlotType stype)
    {
        // Entries are registered only after their GameObject exists, so false cannot tell a
        // pending, failed or never-requested model apart.
        Dictionary<int, Dictionary<string, MeshObj>> dict = GetDicts(stype);
        if (dict == null)
        {
            return false;
        }

        if (dict.ContainsKey(mapID))
        {
            Dictionary<string, MeshObj> meshObjs = dict[mapID];
            if (meshObjs != null)
            {
                if (meshObjs.ContainsKey(slotID))
                {
                    if (meshObjs[slotID] != null)
                    {
                        if (meshObjs[slotID].Obj != null)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }


    /// <summary>
    /// 得到实际加载对象的散列表
    /// </summary>
    /// <param name="sType"></param>
    /// <returns></returns>
    public Dictionary<int, Dictionary<string, MeshObj>> GetDicts(SlotType sType)
    {
        // Returns null for slot_player, for values outside the enum, and for types that have not
        // stored anything yet. Every caller in this class checks for null.
        Dictionary<int, Dictionary<string, MeshObj>> dict = null;
        switch (sType)
        {
            case SlotType.slot_enemy:
            case SlotType.slot_reward:
            case SlotType.slot_event:
            case SlotType.slot_build:
            case SlotType.slot_random:
            case SlotType.slot_guildBox:
            case SlotType.slot_other:
                if (m_InstDict.ContainsKey(sType))
                {
                    dict = m_InstDict[sType];
                }
                break;
            case SlotType.slot_player:
            default:
                break;
        }
        return dict;
    }

    /// <summary>
    /// 开启依赖包加载
    /// ClBase 小战斗
    /// AvatarLord 形象
    /// </summary>
    public static Coroutine StartLoadPackets(ClSLoadPacket pak)
    {
        // Runs on this component's own StartCoroutine rather than the manager used by the load
        // queue. Returns null if the packet is null or the loader has not started.
        if (pak != null && Single != null)
        {
            return Single.StartCoroutine(pak.LoadPackets());
        }
        return null;
    }

    /// <summary>
    /// 关闭依赖包加载
    /// ClBase 小战斗
    /// AvatarLord 形象
    /// </summary>
    public static void StopLoadPackets(Coroutine cor)
    {
        // Expects the handle returned by StartLoadPackets. A null handle or a missing loader does
        // nothing.
        if (cor != null && ModelLoader.Single != null)
        {
            ModelLoader.Single.StopCoroutine(cor);
        }

    }
}
