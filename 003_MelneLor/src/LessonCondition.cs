/*
 * Holds shared tutorial condition state behind a lazily created singleton and answers questions
 * about the player's synced data. Most queries fetch a node from OOSyncClient by the session id
 * sid and a path under "ply", parse a named value, and fall back to -1, 0, false or ELMS_Failed
 * when the node is absent. Public fields such as curLi, locPaiZu and buzhenList hold lesson state
 * that the check methods read, and Lesson stamps m_checkFinishTime when a step's finish check
 * begins. InitData resets the per-session fields and restores the default key names used in
 * lookups.
 */
using UnityEngine;
using System.Collections.Generic;
public class LessonCondition
{
    public int oldCharLvl;          //角色LV的老值
    public string LongPressBtnName = string.Empty;
    public int guanQiaID = -1;
    public int CurrentWinMission = -1;
    public string locPaiZu = string.Empty;
    public int IsLongPressUp = 0;
    public bool FightIsEnd;
    public int win = -1;
    public string curWnd = string.Empty;

    public ELMGK_State GK_State = ELMGK_State.ELMGK_None;
    public int GK_Type;

    /// <summary>
    /// Session id passed to every OOSyncClient lookup; InitData resets it to 0.
    /// </summary>
    public uint sid;
    /// <summary>
    /// Parses "Level" from the ply node; -1 when the node is missing.
    /// </summary>
    public int charLvl
    {
        get 
        {
            var obj = MonoEX.Singleton<OOSync.OOSyncClient>.Single.GetObject(sid, ply, false);
            if (obj != null)
                return int.Parse(obj.GetValue("Level"));
            return -1;
        }
    }
    /// <summary>
    /// Uses the literal key "Probie", not the Probie field; -1 when ply is missing.
    /// </summary>
    public int performance     //战力值
    {
        get
        {
            var obj = MonoEX.Singleton<OOSync.OOSyncClient>.Single.GetObject(sid, ply, false);
            if (obj != null)
                return int.Parse(obj.GetValue("Probie"));
            return -1;
        }
    }

    /// <summary>
    /// Reads the key held in OpenCloud, "CloudR" by default.
    /// </summary>
    public int Cloud    //if can open cloud 
    {
        get
        {
            var obj = MonoEX.Singleton<OOSync.OOSyncClient>.Single.GetObject(sid, ply, false);
            if (obj != null)
                return int.Parse(obj.GetValue(OpenCloud));
            return -1;
        }
    }

    /// <summary>
    /// Reads "gktop" from ply and logs it before parsing; -1 when ply is missing.
    /// </summary>
    public int GKMax
    {
        get
        {
            var obj = MonoEX.Singleton<OOSync.OOSyncClient>.Single.GetObject(sid, "ply", false);
            if (obj != null)
            {
                Debug.Log("GKMax"+obj.GetValue("gktop"));
                return int.Parse(obj.GetValue("gktop"));
            }
                return -1;
        }
    }

    public bool IsGKPass(int gkId)
    {
        // Chapter is the hundreds part of the last four digits. Example: 10305 % 10000 = 305, and
        // 305 / 100 = 3.
        var chapter = (gkId % 10000 / 100);
        var objChapter = MonoEX.Singleton<OOSync.OOSyncClient>.Single.GetObject(
            sid, "ply/SLChapters/" + chapter, false);
        if (objChapter == null)
        {
            //chapter isn't pass
            return false;
        }
        var gk = MonoEX.Singleton<OOSync.OOSyncClient>.Single.GetObject(
            sid, string.Concat("ply/SLChapters/", chapter, "/SLGKList/", gkId.ToString()), false);
        // A stage entry counts as passed only when its isp value is 1; a chapter node with no
        // entry for this stage counts as passed.
        if (gk != null)
        {
            return int.Parse(gk.GetValue("isp"))==1;
        }
        return true;
    }

    //通过宝箱领奖领取的宝箱
    public ELMSkip GKBaoXiang(string gkID, string bxLvl)
    {
        // Scans box records under gkCityBoxs whose "c" value equals gkID. bxLvl 3 checks WMpass, 1
        // checks PTpass, 0 or below accepts either; a value of 1 gives ELMS_OK and 2 gives
        // ELMS_SkipBig. Anything else, including bxLvl 2, keeps scanning and ends in ELMS_Failed.
        var obj = MonoEX.Singleton<OOSync.OOSyncClient>.Single.GetObject(sid, ply, false);
        if (obj != null)
        {
            OOSync.SyncObj objBaoXiang = obj.GetChild(gkCityBoxs, false);
            if (objBaoXiang == null)
                return ELMSkip.ELMS_Failed;
            var temp_obj = string.Empty;
            var objH = string.Empty;
            var objN = string.Empty;

            foreach (var item in objBaoXiang.m_childs)
            {
                if (item.Value != null)
                {
                    temp_obj = item.Value.GetValue(GKBoxsANamesC);
                    if(gkID== temp_obj)
                    {
                        objH = item.Value.GetValue(GKBoxsANamesH);
                        objN = item.Value.GetValue(GKBoxsANamesN);
                        if (int.Parse(bxLvl) == 3)
                        {

                            if (objH != string.Empty)
                            {
                                if (int.Parse(objH) == 1)//被领了
                                    return ELMSkip.ELMS_OK;
                                else if (int.Parse(objH) == 2)
                                    return ELMSkip.ELMS_SkipBig;

                            }
                        }
                        else if (int.Parse(bxLvl) == 1)
                        {
                            var objvalue = 0;
                            if (objN != string.Empty)
                            {
                                objvalue = int.Parse(objN);
                                if (objvalue == 1)
                                    return ELMSkip.ELMS_OK;
                                else if (objvalue == 2)
                                    return ELMSkip.ELMS_SkipBig;

                            }
                        }
                        else if(int.Parse(bxLvl)<=0)
                        {
                            var objnvalue = 0;
                            var objhvalue = 0;
                            if (objN != string.Empty)
                            {
                                objnvalue = int.Parse(objN);
                                if (objnvalue == 1)
                                    return ELMSkip.ELMS_OK;
                            }
                            if (objH != string.Empty)
                            {
                                objhvalue = int.Parse(objH);
                                if (objhvalue == 1)
                                    return ELMSkip.ELMS_OK;
                            }
                            // Example: PTpass 2 and WMpass 2 give SkipBig; PTpass 2 with WMpass
                            // empty keeps scanning.
                            if (objnvalue == 2 && objhvalue ==2)
                            {
                                return ELMSkip.ELMS_SkipBig;
                            }
                        }
                    }
                }


            }
        }
        return ELMSkip.ELMS_Failed;
    }

    public int HasEquips()
    {
        // Number of child nodes under ply/SLEquips, 0 when the node is missing.
        OOSync.SyncObj formationObj = MonoEX.Singleton<OOSync.OOSyncClient>.Single.GetObject(sid, "ply/SLEquips", false);
        if (formationObj == null)
            return 0;
        return formationObj.ChildCount;
    }

    public ELMSkip_Lvl checkDragWJKaZu(LessonInfo li)
    {
        if (li == null)
            return ELMSkip_Lvl.None;
        // Only drag operations (4) are checked. IndexOf is a substring test, so with locPaiZu "12"
        // positions 1, 2 and 12 all match.
        if (li.Operation == 4)
        {
            int charpos = li.GetDragWJKaZu();
            if (locPaiZu.IndexOf(charpos.ToString()) != -1)
            {
                return ELMSkip_Lvl.SubID;
            }
        }
        return ELMSkip_Lvl.None;
    }

    private LessonInfo m_TopLi;
    public LessonInfo TopLi
    {
        set
        {
            m_TopLi = value;
        }

        get
        {
            return m_TopLi;
        }
    }

    /// <summary>
    /// Created on first access to Single and kept; InitData resets its fields rather than replacing
    /// it.
    /// </summary>
    static LessonCondition m_inst = null;
    public static LessonCondition Single
    {
        get
        {
            if (m_inst == null)
            {
                m_inst = MemoryManage.Create<LessonCondition>(new LessonCondition());
            }
            return m_inst;
        }
    }

    public ELM_State state = ELM_State.ELMS_None;
    /// <summary>
    /// Stores the step and its state together; clear resets both.
    /// </summary>
    public void SetState(LessonInfo li,ELM_State s)
    {
        curLi = li;
        state = s;
    }

    public void clear()
    {
        state = ELM_State.ELMS_None;
        curLi = null;
    }

    public bool isHaveWuJu = false;      //取消自动注册 是否登录过武聚
    public int openCoud = 1;
    public bool isZhaoMu = false;      //取消自动注册 引导预招募
    public bool isShowBuyHero=false;   //引导期间买英雄

    public LessonInfo curLi;

    /// <summary>
    /// Key names for the box lookups in GKBaoXiang; InitData writes the same defaults back.
    /// </summary>
    public string gkCityBoxs = "gkCityBoxs";
    public string GKBoxsANamesC = "c";
    public string GKBoxsANamesN = "PTpass";     //1 photedBox
    public string GKBoxsANamesH = "WMpass";

    public string ply = "ply";
    public string Probie = "Probie";
    public string OpenCloud = "CloudR";

    /// <summary>
    /// All three lists are emptied by InitData; checkWJZhenPos and checkWJHuHuan treat a buzhenList
    /// value above 0 as a filled slot.
    /// </summary>
    public List<string> attackList = MemoryManage.Create<List<string>>(new List<string>());
    public List<string> defendList = MemoryManage.Create<List<string>>(new List<string>());
    public List<int> buzhenList = MemoryManage.Create<List<int>>(new List<int>());

    public bool HasHero(int heroID)
    {
        var obj = MonoEX.Singleton<OOSync.OOSyncClient>.Single.GetObject(sid, "ply/SLHeros", false);
        if(obj != null)
        {
            if(obj.m_childs != null)
            {
                OOSync.SyncObj heroObj = null;
                var dataID = string.Empty;
                
                // Iterates a copy of the keys, rechecking each with ContainsKey, and returns true
                // on the first hero whose DataID parses to heroID.
                var listKeys = MemoryManage.Create<List<string>>(new List<string>(obj.m_childs.Keys));
                for(int i=0;i<listKeys.Count;++i)
                {
                    if(obj.m_childs.ContainsKey(listKeys[i]))
                    {
                        heroObj = obj.m_childs[listKeys[i]];
                        if (heroObj == null)
                            continue;
                        dataID = heroObj.GetValue("DataID");
                        if(heroObj != null)
                        {
                            if (dataID != null && dataID != string.Empty && int.Parse(dataID) == heroID)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    public int HasHeroNum()
    {   
        var obj = MonoEX.Singleton<OOSync.OOSyncClient>.Single.GetObject(sid, "ply/SLHeros", false);
        if(obj != null)
        {
            if(obj.m_childs != null)
            {
                // Counts child nodes under ply/SLHeros, 0 when the node or its children are
                // missing.
                return obj.m_childs.Count;
            }
        }
        return 0;
    }
    public bool HasSp(int heroID,int num)
    {
        // Fragment record for one hero; true when NUM is at least num. Example: NUM "5" with num 3
        // gives true.
        var obj = MonoEX.Singleton<OOSync.OOSyncClient>.Single.GetObject(sid, "ply/SLHSPs/" + heroID.ToString(), false);
        if(obj != null)
        {
            var spNum = string.Empty;
            spNum = obj.GetValue("NUM");
            if(spNum != null && spNum != string.Empty && int.Parse(spNum)>= num)
            {
                return true;
            }
        }
        return false;
    }
    public bool checkWJZhenPos(LessonInfo li)
    {
        if (li == null)
            return false;
        // Logged on every call with a non-null li.
        CLog.LogError("checkWJZhenPos  is err");
        // Counts entries above 0 and compares with Operation2nd. Example: buzhenList [3,0,7]
        // counts 2, so Operation2nd "2" passes and "3" does not.
        if (buzhenList.Count > 0 && li.Operation == 8)
        {
            int count = 0;
            for (int i = 0; i < buzhenList.Count; i++)
            {
                if (buzhenList[i] > 0)
                    count++;
            }
            if (int.Parse(li.Operation2nd) <= count)
                return true;
        }
        return false;
    }
    public bool checkPaiZu(int heroID)
    {
        // Passes only when the hero is not owned; an owned hero logs an error and fails.
        if (!HasHero(heroID))
        {
            return true;
        }
        CLog.LogError("checkPaiZu is err");
        return false;
    }

    public bool HasRandomEvt(string desc)
    {
        var obj = MonoEX.Singleton<OOSync.OOSyncClient>.Single.GetObject(sid, "ply/SLSJM", false);
        if (obj != null)
        {
            if (obj.m_childs != null)
            {
                OOSync.SyncObj heroObj = null;
                var dataID = string.Empty;
                
                // Same key-copy scan as HasHero, matching SJID exactly against desc.
                var listKeys = MemoryManage.Create<List<string>>(new List<string>(obj.m_childs.Keys));
                for(int i=0;i<listKeys.Count;++i)
                {
                    if(obj.m_childs.ContainsKey(listKeys[i]))
                    {
                        heroObj = obj.m_childs[listKeys[i]];
                        if (heroObj == null)
                            continue;
                        dataID = heroObj.GetValue("SJID");
                        if(heroObj != null)
                        {
                            if (dataID != null && dataID != string.Empty && dataID == desc)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    //是否领取过第一次 不靠谱 升级直接发送
    public bool HasShouCiReward(string rewardID)
    {
        var obj = MonoEX.Singleton<OOSync.OOSyncClient>.Single.GetObject(sid, "ply/SLChapters/1", false);
        if (obj != null)
        {
            // blist is a comma-separated list on chapter 1; only an exact match on rewardID
            // counts.
            var strList = obj.GetValue("blist");
            var retList = MemoryManage.Create<List<string>>(new List<string>());
            ParseString.ParseToken(strList, ",", retList);
            for (int i = 0; i < retList.Count; ++i)
            {
                if(retList[i] == rewardID)
                    return true;
            }
        }
        return false;
    }

    public void ForeachPly()
    {
        // Passes the ply node, which may be null, to SyncObj.ForeachSynObj.
        var plyObj = MonoEX.Singleton<OOSync.OOSyncClient>.Single.GetObject(sid, ply, false);
        OOSync.SyncObj.ForeachSynObj(plyObj);
    }
    public bool checkWJHuHuan(LessonInfo li)
    {
        if (li == null)
            return false;
        int pos1 = -1;
        int pos2 = -1;
        // Example: buzhenList [0,5,0] with positions 0 and 2 gives true; with positions 1 and 2 it
        // gives false.
        li.GetWJHuHuan(out pos1, out pos2);
        // Bounds check on both positions; the pair passes unless either slot is occupied, and bad or
        // out-of-range positions also pass.
        if(buzhenList.Count > pos1 && buzhenList.Count > pos2 && pos1>= 0 && pos2>=0)
        {
            if (buzhenList[pos1] > 0 || buzhenList[pos2] > 0)
                return false;
        }
        return true;
    }
    /// <summary>
    /// Resets per-session fields and the default key names; TopLi and m_checkFinishTime keep their
    /// values.
    /// </summary>
    public void InitData()
    {
        oldCharLvl = 0;
         LongPressBtnName = string.Empty;       //进度条
        guanQiaID = -1;
        CurrentWinMission = -1;
        locPaiZu = string.Empty;
        IsLongPressUp = 0;
        GK_State = ELMGK_State.ELMGK_None;
        GK_Type = 0;
        win = -1;
        curWnd = string.Empty;
        sid = 0;
        ply = "ply";
        gkCityBoxs = "gkCityBoxs";
        GKBoxsANamesC = "c";
        GKBoxsANamesN = "PTpass";
        GKBoxsANamesH = "WMpass";
        Probie = "Probie";
        OpenCloud = "CloudR";
        isShowBuyHero = false;
        curLi = null;
        state = ELM_State.ELMS_None;
        isHaveWuJu = false;
        openCoud = 1;
        isZhaoMu = false;
        m_duringTime = -1;
        attackList.Clear();
        defendList.Clear();
        buzhenList.Clear();
    }

    public float m_duringTime = -1;
    /// <summary>
    /// Set to Time.time by Lesson.StepEg just before it starts polling CheckIsFinish.
    /// </summary>
    public float m_checkFinishTime = -1f;
}
