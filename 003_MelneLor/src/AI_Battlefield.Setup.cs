/*
 * Builds and rebuilds the two armies of an AI_Battlefield before combat runs. SetFightParameter
 * takes a whole fight's setup: it sets the time limit and default victory conditions, loads both
 * sides' formation tables, checks fids, and turns each square description into a pending square
 * through AddPre. SetStageParameter runs between stages: it keeps the surviving attacker squares
 * and puts them back on their formation slots, drops every defender square, builds the new
 * defenders and reports which resource packs to unload and load. Both fill m_LeftPreList and
 * m_RightPreList, which StartFight later joins to the field. Reset must run before
 * SetFightParameter, because it creates the NpcEventManage and FightStatistical that
 * SetFightParameter uses.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MelneLor;

public partial class AI_Battlefield
{
    /// <summary>
    /// Looks up the formation slot named by info.fid in the deployment table for the square's side.
    /// It then builds the square with that side's hero and soldier modulus and adds it to the
    /// matching pending list. A fid missing from the table throws, with a message naming the side's
    /// formation id, formation index and the fid. Only info.flag decides the side: Attacker means
    /// the left side and any other flag the right.
    /// </summary>
    private void AddPre(ArmySquareInfo info)
    {
        FightFormation f;
        if (info.flag == ArmyFlag.Attacker)
        {
            if (!m_LeftTacticalDeployment.formations.ContainsKey(info.fid))
            {
                throw PrivaLix.Create<Exception>(new Exception(
                    string.Format("阵法id:{0} 阵法idx:{1} 中不包含阵位{2}的信息",
                    m_FightParameter.LeftZhenfaID, m_FightParameter.LeftZhenfaIdx, info.fid)
                    ));
            }
            f = m_LeftTacticalDeployment.formations[info.fid];
        }
        else
        {
            if (!m_RightTacticalDeployment.formations.ContainsKey(info.fid))
            {
                throw PrivaLix.Create<Exception>(new Exception(
                    string.Format("阵法id:{0} 阵法idx:{1} 中不包含阵位{2}的信息",
                    m_FightParameter.RightZhenfaID, m_FightParameter.RightZhenfaIdx, info.fid)
                    ));
            }
            f = m_RightTacticalDeployment.formations[info.fid];
        }

        if (info.flag == ArmyFlag.Attacker)
        {
            m_LeftPreList.Add(ArmyFunc.AddHero(this, info, f,
                m_FightParameter.LeftHeroModulus,
                m_FightParameter.LeftSoldiersModulus,
                m_FightParameter.LeftHpBfb
                ));
        }
        else
        {
            m_RightPreList.Add(ArmyFunc.AddHero(this, info, f,
                m_FightParameter.RightHeroModulus,
                m_FightParameter.RightSoldiersModulus,
                m_FightParameter.RightBfb
                ));
        }
    }


    /// <summary>
    /// Swaps in the next stage's defenders while the attackers carry over. Only the right-side
    /// formation and the shared fields are copied from param, so the left formation and the victory
    /// settings stay as SetFightParameter set them. needunload and needload come from comparing the
    /// resource pack set before and after the new squares are collected.
    /// </summary>
    public void SetStageParameter(StageParameter param, 
        out List<string> needunload, 
        out List<string> needload)
    {
        m_FightParameter.Squares = param.Squares;
        
        m_FightParameter.RightZhenfaID = param.RightZhenfaID;
        m_FightParameter.RightZhenfaIdx = param.RightZhenfaIdx;
        m_FightParameter.Music = param.Music;
        m_FightParameter.RightHeroModulus = param.RightHeroModulus;
        m_FightParameter.RightSoldiersModulus = param.RightSoldiersModulus;
        m_FightParameter.LeftHeroModulus = param.LeftHeroModulus;
        m_FightParameter.LeftSoldiersModulus = param.LeftSoldiersModulus;
        m_FightParameter.NpcEvents = param.NpcEvents;

        // Kept for Charge, which reads its AttackerRecover entries and LeftStageEquip once the
        // stage's charge begins.
        m_StageParameter = param;

        // The right formation can change with each stage, so its tactical deployment is reloaded
        // from the new formation id, with ZhenfaBuzhi indexed by RightZhenfaIdx.
        m_RightZhenfa = MonoEX.Singleton<SData_Zhenfa>.Single.Get(m_FightParameter.RightZhenfaID);
        m_RightTacticalDeployment = MonoEX.SingletonAuto<SData_TacticalDeployment>
            .Single.Get(m_RightZhenfa.ZhenfaBuzhi[(int)m_FightParameter.RightZhenfaIdx]);

        HashSet<int> cache = PrivaLix.Create<HashSet<int>>(new HashSet<int>());

        // Only defender fids are checked for repeats here, because no attacker square is rebuilt
        // from param on a stage change.
        for (int i = 0, iMax = m_FightParameter.Squares.Count; i < iMax; i++)
        {
            var item = m_FightParameter.Squares[i];
            if (item.flag == ArmyFlag.Attacker)
            {
                continue;
            }
            if (cache.Contains(item.fid))
            {
                throw PrivaLix.Create<Exception>(new Exception(
                    string.Format("{0} 存在重复的 fid:{1}",
                        (item.flag == ArmyFlag.Attacker
                        ? "进攻方" : "防御方"
                        ),
                    item.fid
                    ))
                    );
            }
            cache.Add(item.fid);
        }
        // Sorting by ascending fid makes the later AddPre calls build defenders in fid order: fids
        // 5, 2 and 9 are built as 2, 5, 9.
        m_FightParameter.Squares.Sort(
            (ArmySquareInfo a, ArmySquareInfo b) => 
        { 
            return a.fid - b.fid;
        });

        // Deaths queued during the last stage are processed first. Their units then leave the
        // soldier, target and defend lists before the squares are torn down below.
        DoDieUnitCache();
        FindEnemyCache.Clear();

        // Units still waiting out their leave countdown are removed at once instead of lasting
        // into the new stage.
        ClearUnitLeaveGridCache();

        AudioFXCache.DropAllFX(this);
        m_Sync.Reset();        

        LeftZhihui_HeroCharge = LeftZhihui_SBCharge = false;
        NpcEventManage.RecordGoTime(TotalLostTime);
        FightStatistical.ResetForNewWave();
        LeftLianzhan = PrivaLix.Create<Lianzhan>(new Lianzhan(this, ArmyFlag.Attacker));
        RightLianzhan = PrivaLix.Create<Lianzhan>(new Lianzhan(this, ArmyFlag.Defender));

        float lostTime = TotalLostTime;

        SkillBoxManage.Reset(lostTime);

        // A snapshot array, because the loops below remove squares from m_ArmySquareList while
        // they walk it.
        var temp = m_ArmySquareList.ToArray();

        #region 移除之前的Soldier
        // Every defender square leaves the field. Its living hero and soldiers remove themselves
        // and the square leaves the list, while dead units are left as they are.
        for (int i = 0; i < temp.Length; i++)
        {
            var item = temp[i];
            if (item.Flag != ArmyFlag.Defender)
            {
                continue;
            }
            if (item.Hero != null && !item.Hero.IsDead)
            {
                item.Hero.RemoveSelf();
            }
            foreach (var item2 in item.m_Soldiers)
            {
                if (!item2.IsDead)
                {
                    item2.RemoveSelf();
                }
            }
            m_ArmySquareList.Remove(item);
        }
        #endregion
         
        #region 再次初始化部队坐标
        for (int i = 0; i < temp.Length; i++)
        {
            var item = temp[i];
            if (item.Flag != ArmyFlag.Attacker)
            {
                continue;
            }

            // An attacker square whose hero died is discarded along with its soldiers' shapes. A
            // square that has no hero at all is kept.
            if (item.Hero != null && item.Hero.IsDead)
            {
                m_ArmySquareList.Remove(item);
                foreach (var item2 in item.m_Soldiers)
                {
                    item2.Shape.DestroyAll(this, lostTime);
                    item2.RemoveSelf();
                }
                continue;
            }

            item.SetDie(lostTime);
        }
        #endregion
        // Puts carried-over attacker squares back on their formation slot. PositionID picks the
        // slot from the left deployment, and the slot's first unit gives the hero's grid cell,
        // indent and facing. The same skip rules as in the loop above apply, so these are exactly
        // the squares kept there.
        for (int i = 0; i < temp.Length; i++)
        {
            var item = temp[i];
            if (item.Flag != ArmyFlag.Attacker)
            {
                continue;
            }
            if (item.Hero != null && item.Hero.IsDead)
            {
                continue;
            }

            var table = m_LeftTacticalDeployment.formations[(byte)item.PositionID];
            UnitsInfo tempUnit = table.units[0];
            var td = GridMap.Get(
                DataMath.GetXGridIndex(tempUnit.x, tempUnit.z, item.Flag, tempUnit.indent),
                tempUnit.z);

            if (item.Hero != null)
            {
                item.Hero.SetOwnerGrid(td, 0, 0);
                item.Hero.IndentPos = true;
                item.Hero.IndentValue = tempUnit.indent;
                DataMath.GetPosOffset(item.Flag, tempUnit.dir, out item.Hero.DirX, out item.Hero.DirZ);
            }

            item.m_TargetList.Clear();
            item.m_DefendList.Clear();
            // The formation is rebuilt for the soldiers still alive, so a square that lost
            // soldiers is laid out with fewer units.
            ArmyFunc.InitFormationUnit(this, item, table, item.m_Soldiers.Count, false);
        }

        // The fight and countdown states go back to their start values, so the next StartFight and
        // Charge run the stage from the beginning.
        m_FightST = FightST.None;
        m_CountdownST = CountdownST.Hide;
        m_RightPreList.Clear();
        for (int i = 0, iMax = m_FightParameter.Squares.Count; i < iMax; i++)
        {
            var item = m_FightParameter.Squares[i];
            if (item.flag == ArmyFlag.Defender)
            {
                AddPre(item);
            }
        }

        HashSet<string> newPackList;

        // Holds the old set before CollectPackList rebuilds m_PackList, so the two can be compared.
        var oldPackList = m_PackList;

        // The left pending list is refilled with the same carried-over attackers, so StartFight
        // triggers and joins them again alongside the new defenders.
        m_LeftPreList.Clear();
        for (int i = 0; i < temp.Length; i++)
        {
            var item = temp[i];
            if (item.Flag != ArmyFlag.Attacker || (item.Hero != null && item.Hero.IsDead))
            {
                continue;
            }            

            m_LeftPreList.Add(item);
        }
        this.CollectPackList();
        newPackList = m_PackList;
        DataLoader.DependFileCompare(oldPackList, newPackList, out needunload, out needload);

        for (int i = 0, iMax = m_FightParameter.NpcEvents.Count; i < iMax; i++)
        {
            NpcEventManage.InitNpcEventInfo(m_FightParameter.NpcEvents[i], TotalLostTime);

        }
        FightStatistical.MaxNpcEvent = NpcEventManage.TotalNpcEventNum;

        // The energy totals are zeroed before summing because this runs once per stage. Each
        // hero's value is truncated to int before it is added: 12.7 and 3.9 give 12 + 3 = 15.
        LeftJianRightNengliang = RightJianLeftNengliang = 0;
        foreach (var item in m_LeftPreList)
        {
            if (item.Hero != null)
            {
                LeftJianRightNengliang += (int)item.Hero._JianNengliang.ToFloat();
            }
        }
        foreach (var item in m_RightPreList)
        {
            if (item.Hero != null)
            {
                RightJianLeftNengliang += (int)item.Hero._JianNengliang.ToFloat();
            }
        }

        // Only the new defenders are pre-initialised here; the carried-over attackers are not.
        ArmyFunc.PreinitDPActors(this, TotalLostTime, m_RightPreList);
    }

    /// <summary>
    /// Starts a whole fight from param and must follow Reset. The default victory conditions go
    /// only to a side whose mask is zero, so any explicit condition replaces the defaults instead
    /// of adding to them.
    /// </summary>
    public void SetFightParameter(FightParameter param)
    {
        m_FightParameter = param;

        // A FightTime of zero or less falls back to the configured BattleTime: -1 uses BattleTime,
        // while 120 stays 120.
        m_FightTime = m_FightParameter.FightTime <= 0 ? MonoEX.Singleton<SData_FightKeyValue>.Single.BattleTime : m_FightParameter.FightTime;

        if (m_FightParameter.LeftVictoryConditionMask == 0)
        {
            m_FightParameter.AddLeftVictoryCondition(VictoryCondition.EnemyAllHeroDie);
        }
        if (m_FightParameter.RightVictoryConditionMask == 0)
        {
            m_FightParameter.AddRightVictoryCondition(VictoryCondition.EnemyAllHeroDie);
            m_FightParameter.AddRightVictoryCondition(VictoryCondition.Overtime);
        }

        m_LeftZhenfa = MonoEX.Singleton<SData_Zhenfa>.Single.Get(m_FightParameter.LeftZhenfaID);
        m_RightZhenfa = MonoEX.Singleton<SData_Zhenfa>.Single.Get(m_FightParameter.RightZhenfaID);
        m_LeftTacticalDeployment = MonoEX.SingletonAuto<SData_TacticalDeployment>
            .Single.Get(m_LeftZhenfa.ZhenfaBuzhi[(int)m_FightParameter.LeftZhenfaIdx]);
        m_RightTacticalDeployment = MonoEX.SingletonAuto<SData_TacticalDeployment>
            .Single.Get(m_RightZhenfa.ZhenfaBuzhi[(int)m_FightParameter.RightZhenfaIdx]);
        // The world actor is created before any square exists, and its timer starts at the current
        // total time.
        WorldActor = FightWorldActorFactory.Create(this, TotalLostTime);
        WorldActor.InitTimer(TotalLostTime);

        #region 检查方块id是否重复
        // A fid must be unique within its side but may repeat across sides, so each side has its
        // own set. A repeat throws with the side's name and the fid.
        var leftHash = PrivaLix.Create<HashSet<int>>(new HashSet<int>());
        var rightHash = PrivaLix.Create<HashSet<int>>(new HashSet<int>());
        for (int i = 0, iMax = m_FightParameter.Squares.Count; i < iMax; i++)
        {
            var item = m_FightParameter.Squares[i];
            var sameHash = item.flag == ArmyFlag.Attacker ? leftHash : rightHash;
            if (sameHash.Contains(item.fid))
            { 
                throw PrivaLix.Create<Exception>(new Exception(
                    string.Format("{0} 存在重复的 fid:{1}",
                        (item.flag == ArmyFlag.Attacker 
                        ? "进攻方"     : "防御方"
                        ),
                    item.fid
                    ))
                    );
            }
            sameHash.Add(item.fid);
        }
        // Both sides are then built in ascending fid order.
        m_FightParameter.Squares.Sort(
            (ArmySquareInfo a, ArmySquareInfo b) =>
        {
            return a.fid - b.fid;
        });
        #endregion
        for (int i = 0, iMax = m_FightParameter.Squares.Count; i < iMax; i++)
        {
            var item = m_FightParameter.Squares[i];
            AddPre(item);
        }

        for (int i = 0, iMax = m_FightParameter.NpcEvents.Count; i < iMax; i++)
        {
            NpcEventManage.InitNpcEventInfo(m_FightParameter.NpcEvents[i], TotalLostTime);

        }
        FightStatistical.MaxNpcEvent = NpcEventManage.TotalNpcEventNum;

        // These totals are added to, not reset. They start at zero only because Reset clears them.
        for (int i = 0, iMax = m_LeftPreList.Count; i < iMax; i++)
        {
            var item = m_LeftPreList[i];
            if (item.Hero != null)
            {
                LeftJianRightNengliang += (int)item.Hero._JianNengliang.ToFloat();
            }
        }
        for (int i = 0, iMax = m_RightPreList.Count; i < iMax; i++)
        {
            var item = m_RightPreList[i];
            if (item.Hero != null)
            {
                RightJianLeftNengliang += (int)item.Hero._JianNengliang.ToFloat();
            }
        }

        // Both sides are pre-initialised here, unlike on a stage change.
        ArmyFunc.PreinitDPActors(this, TotalLostTime, m_LeftPreList);
        ArmyFunc.PreinitDPActors(this, TotalLostTime, m_RightPreList);
        // The packets the fight draws with, which the fight's entry loads with its scene (a stage's are collected anew).
        this.CollectPackList();
    }

    public ZhenfaInfo.ZhenfaTypeEnum LeftZhenType
    {
        get
        {
            // A left type override in the fight parameters wins over the formation's own type
            // whenever it is not None.
            return m_FightParameter.OWLeftZhenfaType != ZhenfaInfo.ZhenfaTypeEnum.None
                ? m_FightParameter.OWLeftZhenfaType
                : m_LeftZhenfa.ZhenfaType;
        }
    }

    public ZhenfaInfo.ZhenfaTypeEnum RightZhenType
    {
        get
        {
            // A right formation of type Zhihui is always reported as Chongfeng. Otherwise
            // Chongfeng is also reported when IsLeftSameWith accepts the left type under the
            // fast-calculation flag. Only when neither applies does the formation's own type show.
            if (m_RightZhenfa.ZhenfaType == ZhenfaInfo.ZhenfaTypeEnum.Zhihui)
            {
                return ZhenfaInfo.ZhenfaTypeEnum.Chongfeng;
            }
            return ArmySquare.IsLeftSameWith(m_FightParameter.IsFastCalculation, LeftZhenType)
                ? ZhenfaInfo.ZhenfaTypeEnum.Chongfeng
                : m_RightZhenfa.ZhenfaType;
        }
    }

    public ZhenfaInfo LeftZhenfa
    {
        get{ return m_LeftZhenfa;}
    }

    public ZhenfaInfo RightZhenfa
    {
        get { return m_RightZhenfa; }
    }

    

    /// <summary>
    /// A debug check for two living units on one grid cell. It runs CheckHeros on each square
    /// first, then keys each living hero and soldier by its OwnerGrid. A soldier whose cell is
    /// already taken is logged with both unit IDs and the given text.
    /// </summary>
    public void _CheckArmys(string dbgtxt)
    {
        Dictionary<FightGrid, AI_FightUnit> apple = PrivaLix.Create<Dictionary<FightGrid, AI_FightUnit>>(new Dictionary<FightGrid, AI_FightUnit>());
        for (int i = 0, iMax = m_ArmySquareList.Count; i < iMax; i++)
        {
            var item = m_ArmySquareList[i];
            item.CheckHeros();
            if (item.Hero != null && !item.Hero.IsDead)
            {
                apple.Add(item.Hero.OwnerGrid, item.Hero);
            }
            foreach (var item2 in item.m_Soldiers)
            {
                if (item2.IsDead)
                {
                    continue;
                }
                if (apple.ContainsKey(item2.OwnerGrid))
                {
                    CLog.LogDebug(string.Format("{2} ID1:{0} ID2:{1}", apple[item2.OwnerGrid].ID, item2.ID, dbgtxt));
                }
                apple.Add(item2.OwnerGrid, item2);
            }
        }
    }

    #region Update逻辑
    /// <summary>
    /// Holds one front unit per side. The battlefield's Reset clears both through Reset here.
    /// </summary>
    public class BehindInfo
    {
        public AI_FightUnit LeftFrontUnit;
        public AI_FightUnit RightFrontUnit;
        public BehindInfo()
        {
            
        }

        public void Reset()
        {
            LeftFrontUnit = RightFrontUnit = null;
        }
    }
    //内部函数
    void AddTime(float lostTime)
    {
        // Each square runs its hurt checks with the tick length, before any AI runs in the same
        // tick.
        for (int i = 0, iMax = m_ArmySquareList.Count; i < iMax; i++)
        {
            var item = m_ArmySquareList[i];
            item.HurtCheck(lostTime);
        }
    }

    /// <summary>
    /// Called when FightEndTimer completes; Reset subscribes it. It builds the FightResult at that
    /// moment and hands it to the world actor together with the total time.
    /// </summary>
    void OnFightEnd()
    {
        WorldActor.DoFightOver(m_totalLostTime, CreateFightResult());
    }
    #endregion 系统属性字段，区分非常重要
    //战斗时间
    public float TotalLostTime
    {
        get { return m_totalLostTime; }
    }

    public void SetMotionBlurDisableTime(float t)
    {
        // Keeps the latest disable time and ignores a smaller t: with 5 stored, 3 leaves 5 while 8
        // stores 8.
        if (t < MotionBlurDisableTime)
        {
            return;
        }
        MotionBlurDisableTime = t;
    }

    public static bool Debug_CDStartFull = false;

    public readonly DPTimeLine DPTimeLine = PrivaLix.Create<DPTimeLine>(new DPTimeLine());

    /// <summary>
    /// -1 means there is no key unit. FightEnd compares living defender heroes' staticID with
    /// EnemyKeyUnitFID, read through AI_Single.Battlefield, in guild fights.
    /// </summary>
    public int EnemyKeyUnitFID = -1;
    public int EnemyKeyUnitFMaxHP = -1;

    float MotionBlurDisableTime;

    public float WorldBrightness = 1;

    /// <summary>
    /// 体现政治家能量对我方扣除数
    /// </summary>
    public int LeftJianRightNengliang;
    /// <summary>
    /// The sum of the right side's heroes' _JianNengliang, truncated per hero, mirroring the left
    /// field above.
    /// </summary>
    public int RightJianLeftNengliang;
    public FightEvent Event
    {
        get { return _Event; }
    }

    public HashSet<string> m_PackList = PrivaLix.Create<HashSet<string>>(new HashSet<string>());

    /// <summary>
    /// Squares that are built but not yet on the field. StartFight joins them and empties both
    /// lists.
    /// </summary>
    public List<ArmySquare> m_LeftPreList = PrivaLix.Create<List<ArmySquare>>(new List<ArmySquare>());
    public List<ArmySquare> m_RightPreList = PrivaLix.Create<List<ArmySquare>>(new List<ArmySquare>());
    private ZhenfaInfo m_LeftZhenfa;
    private ZhenfaInfo m_RightZhenfa;
    public GridMap GridMap;

    /// <summary>
    /// The stage counter. StartFight increments it, so it is 1 during the first stage, and
    /// IsFinalStage compares it with StageNumber.
    /// </summary>
    private short m_CurrStage = 0;
    private Lianzhan LeftLianzhan;
    private Lianzhan RightLianzhan;

    public NpcEventManage NpcEventManage;
    private FightEvent _Event = PrivaLix.Create<FightEvent>(new FightEvent());
    public FightStatistical FightStatistical;

    public TacticalDeployment m_LeftTacticalDeployment;
    public TacticalDeployment m_RightTacticalDeployment;

    public EffectTrackManage EffectTrackManage;
    public SkillBoxManage SkillBoxManage;

    /// <summary>
    /// 同步类
    /// </summary>
    private BattlefieldSync m_Sync = PrivaLix.Create<BattlefieldSync>();

    /// <summary>
    /// Squares on the field for both sides together; their Flag tells them apart.
    /// </summary>
    public List<ArmySquare> m_ArmySquareList = PrivaLix.Create<List<ArmySquare>>(new List<ArmySquare>());

    public AudioFXCache AudioFXCache = PrivaLix.Create<AudioFXCache>(new AudioFXCache());
    public AudioPool AudioPool = PrivaLix.Create<AudioPool>(new AudioPool());
    public FightWorldActor WorldActor;

    private TexingTrigger TexingTrigger;

    float m_totalLostTime = 0;
    FightParameter m_FightParameter = null;

    float m_FightTime = 0;

    /// <summary>
    /// 战斗开始时总计时
    /// </summary>
    float m_FightStartTime = 0;
    
    /// <summary>
    /// 部队信息
    /// </summary>
    private StageParameter m_StageParameter;


    FightST m_FightST = FightST.None;
    bool m_WaittingFightActOver = false;
    bool m_NeedKillOther = true;
    /// <summary>
    /// Seeded with 1 here and again in Reset, so the same calls draw the same random sequence in
    /// every fight.
    /// </summary>
    QKRandom m_Random = PrivaLix.Create<QKRandom>(new QKRandom(1));

    public BehindInfo m_BehindInfo = PrivaLix.Create<BehindInfo>(new BehindInfo());

    public BattlefieldPowerAttr BattlefieldPowerAttr;

    private PowerStatistical PowerStatistical;
    }
