/*
 * Runs a guild-war scene: Start records this component as the static instance, Init builds the box
 * slots, per-fort occupying camps and the fort list from the stronghold table, and the rest of the
 * methods look those up, move or show the flag, create and destroy boxes, and check movement
 * against lair ranges. Init must run before any lookup. CampList and fortList follow table row
 * order, and GetOcCampID and SetOcCampID treat fort ID n as index n-1. Update turns EndTime, set
 * by SetRemianTime, into remaining seconds while preparing or fighting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 公会战场景管理脚本
/// </summary>
public class GuildWarSceneMgr : MonoBehaviour
{
    private GWFInstState m_InstState;
    private Transform boxsParent;
    private static GuildWarSceneMgr m_inst = null;
    public GWFInstState InstState { get { return m_InstState; } set { m_InstState = value; } }
    private int m_MyCampID = -1;
    public int MyCampID { get { return m_MyCampID; } set { m_MyCampID = value; } }
    private int m_OtherCampID = -1;
    public int OtherCampID { get { return m_OtherCampID; } set { m_OtherCampID = value; } }

    /// <summary>
    /// Holds 1800 until Update first runs in the prepare or fighting state; Update does not clamp
    /// it, so it goes negative once EndTime has passed.
    /// </summary>
    private float m_remianTime = 1800;
    public float RemainTime { get { return m_remianTime; } }
    public float AllTime = 1800;
    public DateTime EndTime = default(DateTime);
    public List<GuildFort> fortList = new List<GuildFort>();
    /// <summary>
    /// Filled by InitFortList with forts whose type is Lair; InitFortList appends to it without
    /// clearing it.
    /// </summary>
    public List<GuildFort> LairList = new List<GuildFort>();
    /// <summary>
    /// Slot i holds the box_slot child named i+1, which is why GetObjBox subtracts one from the box
    /// ID.
    /// </summary>
    public List<GameObject> boxList = new List<GameObject>();
    public List<EOccupyState> CampList = new List<EOccupyState>();
    // dictionary 用于处理显示或隐藏 对象
    public Dictionary<int, GameObject> boxDict = new Dictionary<int, GameObject>();
    private GameObject m_flagObj;
    public GameObject BoxTemplate
    {
        get
        {
            // Found lazily under this object and put on the GWItem layer once; if the child is
            // missing, the search runs again on the next access.
            if (m_BoxTemplate == null)
            {
                m_BoxTemplate = GetGameObjectByName("item/box");
                if (m_BoxTemplate != null)
                {
                    m_BoxTemplate.layer = LayerMask.NameToLayer("GWItem");
                }
            }
            return m_BoxTemplate;
        }
        set { m_BoxTemplate = value; }
    }
    private GameObject m_CenterObj;
    private GameObject m_BoxTemplate;

    /// <summary>
    /// 启动
    /// </summary>
    void Start()
    {
        // 记录单例
        m_inst = this;
    }
    public object[] temp;

    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        if (InstState == GWFInstState.PrepareWar || InstState == GWFInstState.Fighting)
        {
            // 更新剩余时间
            m_remianTime = (float)(EndTime - DateTime.Now).TotalSeconds;
        }
    }



    /// <summary>
    /// 单例
    /// </summary>
    public static GuildWarSceneMgr Single { get { return m_inst; } }




    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        //获取砖头 boxsParent 挂工具子物体
        boxsParent = transform.Find("box_slot");
        // Without a box_slot child, boxList stays empty and CreateBox returns null for every ID.
        if (boxsParent != null)//如果不为空
        {
            for (int i = 0; i < boxsParent.childCount; ++i)
            {
                //把boxsParent的子物体 添加在boxList容器中。Transform.Find获取gameobject。
                boxList.Add(boxsParent.Find((i + 1).ToString()).gameObject);
            }
        }
        // Clears the cached flag so that GetFlagObj searches the rebuilt fort list.
        m_flagObj = null;
        //初始化列表数据
        InitCampList();
        //初始化 要塞列表
        InitFortList();

    } 



    /// <summary>
    /// 初始化阵营列表
    /// </summary>
    public void InitCampList()
    {
        CampList.Clear();
        // Adds one default occupant per table row, so entry n-1 belongs to fort ID n as
        // GetOcCampID reads it.
        for (int i = 0; i < SData_GWStrongHoldData.Single.Data.Count; ++i)
        {
            CampList.Add(SData_GWStrongHoldData.Single.Data[i].OccupyDefualt);
        }
    }

    /// <summary>
    /// 初始化要塞列表
    /// </summary>
    public void InitFortList()
    {
        fortList.Clear();
        // The array has the table's length, so each fort keeps the position of its table row even
        // when some rows have no scene object.
        GuildFort[] ffff = new GuildFort[SData_GWStrongHoldData.Single.Data.Count];
        for (int i = 0; i < SData_GWStrongHoldData.Single.Data.Count; ++i)
        {
            GWStrongHoldDataInfo info = SData_GWStrongHoldData.Single.Data[i];
            // A null placeholder stays in the array when the row is null, or no child or GuildFort
            // matches ObjectName.
            ffff[i] = null;
            if (info != null)
            {
                Transform trans = transform.Find(info.ObjectName);
                if (trans != null)
                {
                    ffff[i] = trans.GetComponent<GuildFort>();
                }
            }
            if (ffff[i] != null)
            {
                //初始化
                ffff[i].Init(info);
                if (ffff[i].FortType == GWFortType.Lair)
                {
                    LairList.Add(ffff[i]); //将GuildFort实例 加入到 LairList列表里
                }
            }
            else
            {
                CLog.LogError("InitCampList GuildFort is null i = " + i);
            }
        }
        // Null placeholders are copied as well, keeping fortList aligned with CampList for
        // SetOcCampID.
        fortList.AddRange(ffff);
    }

    /// <summary>
    /// 设置阵营能否通过
    /// </summary>
    /// <param name="campid"></param>
    /// <param name="isTrue"></param>
    public void SetWall(int campid, bool isTrue)
    {
        // Forwards the camp pass rule to every fort, and each fort applies it to its own wall.
        for (int i = 0; i < fortList.Count; ++i)
        {
            fortList[i].SetWall(campid, isTrue);
        }

    }
    /// <summary>
    /// Linear search that returns the first fort whose ID matches, or null.
    /// </summary>
    public GameObject GetObjFort(int id)
    {
        for (int i = 0; i < fortList.Count; ++i)
        {
            if (fortList[i].ID == id)
            {
                return fortList[i].gameObject;
            }
        }
        return null;
    }
    public GuildFort GetObjFortCpt(int id)
    {
        for (int i = 0; i < fortList.Count; ++i)
        {
            if (fortList[i].ID == id)
            {
                return fortList[i];
            }
        }
        return null;
    }
    public GameObject GetObjCenter()
    {
        for (int i = 0; i < fortList.Count; ++i)
        {
            // Tests the table info's type, while GetCenterObj tests the fort's own FortType and
            // caches the result.
            if (fortList[i].m_info != null && fortList[i].m_info.FortType == GWFortType.Center)
            {
                return fortList[i].gameObject;
            }
        }
        return null;
    }
    public GameObject GetObjLair(int campID)
    {
        for (int i = 0; i < fortList.Count; ++i)
        {
            if (fortList[i].FortType == GWFortType.Lair && fortList[i].CampID == campID)
            {
                return fortList[i].gameObject;
            }
        }
        return null;
    }
    public GuildFort GetObjLairCpt(int campID)
    {
        for (int i = 0; i < fortList.Count; ++i)
        {
            if (fortList[i].FortType == GWFortType.Lair && fortList[i].CampID == campID)
            {
                return fortList[i];
            }
        }
        return null;
    }

    public GameObject GetObjDelivery(int campID)
    {
        for (int i = 0; i < fortList.Count; ++i)
        {
            if (fortList[i].FortType == GWFortType.Delivery && fortList[i].CampID == campID)
            {
                return fortList[i].gameObject;
            }
        }
        return null;
    }
    public GameObject GetObjBox(int id)
    {
        // Box IDs are 1-based: ID 1 gives boxList[0], and ID 0 or an ID above Count gives null.
        int index = id - 1;
        if (index >= 0 && index < boxList.Count)
        {
            return boxList[index];
        }
        return null;
    }
    /// <summary>
    /// 检测点是否可以通过
    /// </summary>
    /// <param name="p"></param>
    /// <param name="point"></param>
    /// <returns></returns>
    public bool CheckPointCanMove(ClsPlayer p, Vector3 point)
    {
        // The first lair whose table range contains the point decides. A flag holder is refused,
        // and otherwise only the lair's current occupant passes. For example, a camp 1 player at
        // distance 4 from a lair with range 5 held by camp 2 gets false. Points outside every lair
        // return true.
        for (int i = 0; i < fortList.Count; ++i)
        {
            //根据阵地类型为岗哨 并且点在阵地范围内
            if (fortList[i].FortType == GWFortType.Lair && Vector3.Distance(point, fortList[i].gameObject.transform.position) <= GetOcRadius(fortList[i].ID))
            {
                //点在岗哨内，检查是否持有旗子，有旗子不能进入岗哨

                if (p.IsHoldFlag())
                {
                    return false;
                }
                //检查岗哨阵营
                //阵营相同返回true

                if (p.campID == (int)GetOcCampID(fortList[i].ID))
                {
                    return true;
                }
                //阵营不相同返回false
                if (p.campID != (int)GetOcCampID(fortList[i].ID))
                {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// 获取要塞半径
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public float GetOcRadius(int id)
    {
        // With no table row the radius is 0, so only a point exactly at the fort's position counts
        // as inside.
        GWStrongHoldDataInfo info = SData_GWStrongHoldData.Single.GetData(id);
        if (info != null)
        {
            return info.StrongholdRange;
        }
        return 0;
    }
    /// <summary>
    /// 获取要塞归属阵营
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public EOccupyState GetOcCampID(int id)
    {
        // IDs are 1-based; an ID outside the list returns Other instead of throwing.
        int fid = (id - 1);
        if (fid >= 0 && fid < CampList.Count)
        {
            return CampList[fid];
        }
        return EOccupyState.Other;
    }

    /// <summary>
    /// Changes the camp in CampList and on the fort at the same index, casting the raw camp number
    /// to EOccupyState.
    /// </summary>
    public void SetOcCampID(int id, int campid)
    {
        int index = id - 1;
        if (index >= 0 && index < CampList.Count)
        {
            CampList[index] = (EOccupyState)campid;
            fortList[index].CampID = campid;
        }
    }

    /// <summary>
    /// Uses the first lair owned by the camp and lets that fort resolve the slot index.
    /// </summary>
    public GameObject GetLairSlotByID(int campid, int index)
    {
        for (int i = 0; i < fortList.Count; ++i)
        {
            if (fortList[i].FortType == GWFortType.Lair && fortList[i].CampID == campid)
            {
                return fortList[i].GetObjByID(index);
            }
        }
        return null;
    }

    /// <summary>
    /// 设置剩余时间
    /// </summary>
    /// <param name="time"></param>
    public void SetRemianTime(float time)
    {
        // Remaining time is rebuilt from the local clock, so time 600 makes Update report about
        // 600 and then count down.
        EndTime = DateTime.Now.AddSeconds(time);
    }
    /// <summary>
    /// 设置对象的layer
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="layer"></param>
    public void SetLayer(GameObject obj, string layer)
    {
        if (obj != null)
        {
            obj.layer = LayerMask.NameToLayer(layer);
        }
    }
    /// <summary>
    /// 获取旗子对象
    /// </summary>
    /// <returns></returns>
    public GameObject GetFlagObj()
    {
        // Caches the first fort of type Flag; when there is none it returns null and searches
        // again on the next call.
        if (m_flagObj == null)
        {
            for (int i = 0; i < fortList.Count; ++i)
            {
                if (fortList[i].FortType == GWFortType.Flag)
                {
                    m_flagObj = fortList[i].gameObject;
                    return m_flagObj;
                }
            }
        }
        else
        {
            return m_flagObj;
        }
        return null;
    }
    public GameObject GetCenterObj()
    {
        // Same caching as GetFlagObj, for the first fort of type Center.
        if (m_CenterObj == null)
        {
            for (int i = 0; i < fortList.Count; ++i)
            {
                if (fortList[i].FortType == GWFortType.Center)
                {
                    m_CenterObj = fortList[i].gameObject;
                    return m_CenterObj;
                }
            }
        }
        else
        {
            return m_CenterObj;
        }
        return null;
    }
    //刷新旗子，掉落或者持有者
    /// <summary>
    /// isLock 刷新到阵地，pos是由服务器传过来的旗子mapPos掉落状态
    /// </summary>
    /// <param name="isLock"></param>
    /// <param name="pos"></param>
    public void RefreshFlag(bool isLock,Vector3 pos)
    {
        
        GameObject flagObj = GetFlagObj();
        if (flagObj != null)
        {
            
            // When locked the flag goes to the center fort; if no center exists, the flag is not
            // moved, but ShowFlag below still shows it where it was.
            if (isLock)
            {
                GameObject centerObj = GetCenterObj();
                if (centerObj != null)
                {
                    flagObj.transform.position = centerObj.transform.position;
                    flagObj.SetActive(true);
                }
            }
            else
            {
                flagObj.transform.position = pos;
                flagObj.SetActive(true);
            }
            // Shows the flag again and makes its fort refresh its displayed state.
            ShowFlag(true);
        }
    }
    /// <summary>
    /// 隐藏或者显示旗子
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowFlag(bool isShow)
    {
        GameObject flagObj = GetFlagObj();
        if (flagObj != null)
        {
            flagObj.SetActive(isShow);
            //显示界面上的状态
            if (isShow)
            {
                GuildFort fort = flagObj.GetComponent<GuildFort>();
                if (fort != null)
                {
                    // The displayed state is refreshed only on show, not on hide.
                    fort.FlagRefreshActive();
                }
            }
        }
    }
    /// <summary>
    /// 创建砖头
    /// </summary>
    /// <param name="index"></param>
    /// <param name="pos"></param>
    /// <param name="scale"></param>
    /// <returns></returns>
    public GameObject CreateBox(int index, Vector3 pos, Vector3 scale)
    {
        // An existing instance is only reactivated, and the new pos and scale are ignored in that
        // case.
        if (boxDict.ContainsKey(index) && boxDict[index] != null)
        {
            boxDict[index].SetActive(true);
            return boxDict[index];
        }
        GameObject go = GetObjBox(index);
        if (go != null)
        {
            // The box becomes a child of its slot, so pos and scale are local to that slot.
            GameObject newGO = GameObject.Instantiate<GameObject>(BoxTemplate, go.transform);
            newGO.transform.localPosition = pos;
            newGO.transform.localScale = scale;

            GuildBox innerGO = newGO.GetComponent<GuildBox>();
            if (innerGO == null)
            {
                innerGO = newGO.AddComponent<GuildBox>();
            }
            innerGO.ID = index;
            innerGO.FortType = GWFortType.Box;

            // Every particle system under box_refresh is played when the box is created.
            Transform trans = newGO.FindChild("box_refresh");
            if (trans != null)
            {
                ParticleSystem[] particles = trans.GetComponentsInChildren<ParticleSystem>();
                for (int i = 0; i < particles.Length; i++)
                {
                    particles[i].Play();
                }
            }
            // The key can still be present with a null or destroyed value, so the entry is
            // overwritten instead of added.
            if (boxDict.ContainsKey(index))
            {
                boxDict[index] = newGO;
            }
            else
            {
                boxDict.Add(index, newGO);
            }
            return newGO;
        }
        return null;
    }
    /// <summary>
    /// 删除砖头
    /// </summary>
    /// <param name="index"></param>
    public void DeleteBox(int index)
    {
        // Unknown or already empty IDs do nothing; otherwise the instance is destroyed and its key
        // removed, so CreateBox builds a new one next time.
        if (boxDict.ContainsKey(index) && boxDict[index] != null)
        {
            Destroy(boxDict[index]);
            boxDict.Remove(index);
        }
    }

    public GameObject GetGameObjectByName(string n)
    {
        var trans = gameObject.FindChild(n);
        return trans != null ? trans.gameObject : null;
    }
    /// <summary>
    /// 销毁
    /// </summary>
    void OnDestroy()
    {
        // Only the dictionary is cleared; the box instances are children of the slots under this
        // object.
        boxDict.Clear();
    }



    /// <summary>
    /// 获取当前旗子持有者
    /// </summary>
    /// <returns></returns>
    public GameObject GetCurFlagOwner(int uid)
    {
        // uid 9999 means the flag rests at the center, so the flag object itself is returned
        // instead of a player.
        if (uid == 9999)//  中心点的uid=9999
        {
            return GetFlagObj();
        }
        else
        {
            if (PlayersManager.Single != null)
            {
                ClsPlayer cp = PlayersManager.Single.GetPlayer(uid);
                if (cp != null && cp.gObj != null)
                {
                    return cp.gObj;
                }
            }
        }
        // Reached when no player manager, no player or no player object exists for the uid.
        CLog.LogError("GetCurFlagOwner flag is null ");
        return null;
    }

    /// <summary>
    /// 获取岗哨距离
    /// </summary>
    /// <param name="campID"></param>
    /// <returns></returns>
    public float GetLairDis(int campID, Vector3 p)
    {
        // Uses the first lair of the camp that has table info, and returns -1 when none is found,
        // a value no distance can take.
        for (int i = 0; i < LairList.Count; ++i)
        {
            if (campID == LairList[i].CampID && LairList[i].m_info != null)
            {

                return Vector3.Distance(LairList[i].gameObject.transform.position, p);
            }
        }
        return -1;
    }
    /// <summary>
    /// 检查点是否在岗哨内
    /// </summary>
    /// <param name="campID"></param>
    /// <param name="point"></param>
    /// <returns></returns>
    public bool CheckPointInLair(int campID, Vector3 point)
    {
        // True as soon as any lair of the camp has the point within its table range; camps with no
        // lair return false.
        for (int i = 0; i < LairList.Count; ++i)
        {
            if (campID == LairList[i].CampID && Vector3.Distance(point, LairList[i].gameObject.transform.position) <= GetOcRadius(LairList[i].ID))
            {
                return true;
            }
        }
        return false;
    }
}
