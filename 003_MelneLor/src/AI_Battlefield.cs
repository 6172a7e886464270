/*
 * Runs the battle one fixed 0.2 second tick at a time and decides how it ends. IterationNext
 * advances the clock and lets squares and units act. It then drains three deferred queues: enemy
 * searches, deaths reported through OnUnityDie, and dead units counting down before they leave
 * their grid. CheckFightResult updates the countdown display and tests the victory masks. Once one
 * is met, CheckFightResultSetFightST stops all forward movement, and WaittingFightActOver waits
 * for effects and AOEs to finish before StageEnd or FightEnd plays the outcome; when FightEndTimer
 * completes, the FightResult goes to the world actor. A fight runs Reset, then StartFight for each
 * stage, then Charge.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MelneLor;

public partial class AI_Battlefield
{
    public bool LeftZhihui_HeroCharge;
    public bool LeftZhihui_SBCharge;

    private const float delayEndTime = 5;

    /// <summary>
    /// A dead unit waiting to leave its grid. t counts ticks, so the default of 10 keeps the unit
    /// for 10 × 0.2 = 2 seconds of fight time before RemoveSelf.
    /// </summary>
    private class UnitLeaveGridT
    {
        public AI_FightUnit unit;
        public int t = 10;
    }
    
    /// <summary>
    /// Each IterationNext advances the fight by this fixed step, so five ticks make one second.
    /// </summary>
    public const float OneFrameTime = 0.2f;

    private HashSet<UnitLeaveGridT> m_UnitLeaveGridCache = PrivaLix.Create<HashSet<UnitLeaveGridT>>(new HashSet<UnitLeaveGridT>());

    /// <summary>
    /// How long FightEndTimer waits after a non-final stage, and how far ahead StageEnd places its
    /// second StopFx.
    /// </summary>
    private const float StageEndDelay = 2;

    /// <summary>
    /// A scratch list reused on each tick, because the leave-grid set cannot be changed while it is
    /// being enumerated.
    /// </summary>
    private List<UnitLeaveGridT> m_NeedRemoveUnitLeave = PrivaLix.Create<List<UnitLeaveGridT>>(new List<UnitLeaveGridT>());

    private int mDPID_Seed = 0;
    /// <summary>
    /// Hands out 0, 1, 2 and so on in call order; Reset sets the seed back to 0.
    /// </summary>
    public int NewDPID
    { 
        get { return mDPID_Seed++;}
    }

    /// <summary>
    /// Removes every pending unit at once, whatever its countdown.
    /// </summary>
    void ClearUnitLeaveGridCache()
    {
        if (m_UnitLeaveGridCache.Count > 0)
        {
            foreach (var item in m_UnitLeaveGridCache)
            {
                m_NeedRemoveUnitLeave.Add(item);
                item.unit.RemoveSelf();
            }
            m_UnitLeaveGridCache.Clear();
        }
    }

    public bool FightDataDebug = false;

    public void IterationNext()
    {
        // Any exception is logged and swallowed. The rest of that tick is then skipped, although
        // the total time has already moved on.
        try
        {
        m_totalLostTime += OneFrameTime;

        AddTime(OneFrameTime);        
        // AI runs only before the fight has ended. The clearing loop finishes for every square
        // before the first DoAI. The count is reread on each pass, so squares added during a loop
        // are visited in the same tick.
        if (FightST < FightST.FightEnd)
        {
            for (var i = 0; i < m_ArmySquareList.Count; i++)
            {
                m_ArmySquareList[i].ClearModulus();
            }
            for (var i = 0; i < m_ArmySquareList.Count; i++)
            {
                m_ArmySquareList[i].DoAI();
            }
        }
        // Units are iterated in every fight state, including after the fight has ended.
        for (var i = 0; i < m_ArmySquareList.Count; i++)
        {
            var item = m_ArmySquareList[i];
            item.UnitsIterationNext();
        }
        SkillBoxManage.IterationNext(OneFrameTime);
        SkillBoxManage.DoAI();
        EffectTrackManage.IterationNext(OneFrameTime);
        // Deferred work runs after every square has acted: up to ten enemy searches, then the
        // deaths queued through OnUnityDie, then the leave countdown.
        DoFindEnemyCache();
        DoDieUnitCache();
        // Each pending unit loses one tick. At 0 it removes itself, and it is dropped from the set
        // after the enumeration ends.
        if (m_UnitLeaveGridCache.Count > 0)
        {
            m_NeedRemoveUnitLeave.Clear();
            foreach (var item in m_UnitLeaveGridCache)
            {
                item.t--;
                if (item.t <= 0)
                {
                    m_NeedRemoveUnitLeave.Add(item);
                    item.unit.RemoveSelf();
                }
            }
            if (m_NeedRemoveUnitLeave.Count > 0)
            {
                for (int i = 0, iMax = m_NeedRemoveUnitLeave.Count; i < iMax; i++)
                {
                    m_UnitLeaveGridCache.Remove(m_NeedRemoveUnitLeave[i]);
                }
            }
        }
        // NPC events advance only while the state lies from FightStart up to, but not including,
        // FightEnd in enum order.
        if (FightST >= FightST.FightStart && FightST < FightST.FightEnd)
        {
            NpcEventManage.IterationNext();
        }
        m_Sync.SyncData(this);
        // Result checking comes last, so it sees the state left by this tick's AI, deaths and
        // sync.
        CheckFightResult(OneFrameTime);
        } catch (System.Exception ex)
        {
            CLog.LogError(ex.ToString());
        }
    }

    public float FightLostTime
    {
        // Seconds since Charge set m_FightStartTime. Before the first Charge it equals the total
        // time, because Reset sets the start to 0.
        get { return m_totalLostTime - m_FightStartTime; }
    }

    void CheckFightResult(float lostTime)
    {
        // The end timer and the wait for running actions are handled on every tick. The countdown
        // and the victory checks below run only while the state lies from FightStart to FightEnd
        // inclusive.
        FightEndTimer.AddTime(OneFrameTime);
        FightEndTimer.Update();

        WaittingFightActOver();

        if (FightST < FightST.FightStart || FightST > FightST.FightEnd)
        {
            return;
        }

        // Seconds left: a limit of 90 with 75 fought gives 15.
        float c = m_FightTime - FightLostTime;

        // The display only moves forward. Hide becomes Show on the first checked tick, and Show
        // becomes ShowRed once the time left falls to BattleTimeXianshi, e.g. 15 left against a
        // threshold of 20. ShowRed changes nothing more; only AddFightTime steps the state back.
        switch (m_CountdownST)
        {
            case CountdownST.Hide:
                m_CountdownST = CountdownST.Show;
                WorldActor.RefreshTimer(m_totalLostTime, c, false, m_CurrStage, m_FightParameter.StageNumber);
                break;
            case CountdownST.Show:
                if (c <= MonoEX.Singleton<SData_FightKeyValue>.Single.BattleTimeXianshi)
                {
                    m_CountdownST = CountdownST.ShowRed;
                    WorldActor.RefreshTimer(m_totalLostTime, c, true, m_CurrStage, m_FightParameter.StageNumber);
                }
                break;
        }


        bool needKillOther;
        // The left side's conditions are tested first, so the fight is won if both sides meet
        // theirs in the same tick.
        bool? result = CheckVictoryCondition(m_FightParameter.LeftVictoryConditionMask, ArmyFlag.Defender, out needKillOther);
        if (result == true)
        {
            CheckFightResultSetFightST(FightST.FightWin, needKillOther);
            return;
        }

        result = CheckVictoryCondition(m_FightParameter.RightVictoryConditionMask, ArmyFlag.Attacker, out needKillOther);
        if (result == true)
        {
            CheckFightResultSetFightST(FightST.FightLost, needKillOther);
            return;
        }

        #region 胜利条件 - 杀死指定怪物
        // A key enemy counts as killed when a defender square's hero is dead and its staticHeroID
        // equals EnemyKeyUnitFID. This win passes false for needKillOther.
        if (m_FightParameter.EnemyKeyUnitFID > 0)
        {
            for (int i = 0; i < m_ArmySquareList.Count; i++)
            {
                var item = m_ArmySquareList[i];
                if (item.Hero != null 
                    && item.Hero.IsDead
                    && item.Flag == ArmyFlag.Defender
                    && m_FightParameter.EnemyKeyUnitFID == item.Soldier_OrigData.staticHeroID
                    )
                {
                    CheckFightResultSetFightST(FightST.FightWin, false);
                    return;
                }
            }
        }
        #endregion
    }

    /// <returns>true 满足胜利条件 null 战斗继续</returns>
    private bool? CheckVictoryCondition(int conditionMask, ArmyFlag enemyFlag, out bool needKillOther)
    {
        // Bits are tested from 1 up to 32, and the first one met returns true. When none is met
        // the result is null, never false. needKillOther stays true except for bits 16 and 32.
        // Example: mask 9 (bits 1 and 8), with an enemy hero alive and -0.2 seconds left, returns
        // true through bit 8.
        needKillOther = true;
        int iMax = m_ArmySquareList.Count;
        #region 胜利条件 - 杀死所有英雄
        // Met when no square of enemyFlag has a living hero. Squares without a hero don't count,
        // so the condition is also met when there are no enemy squares at all.
        if ((conditionMask & 1) > 0)
        {
            bool bIsWin = true;
            for (int i = 0; i < iMax; i++)
            {
                var item = m_ArmySquareList[i];
                if (item.Flag == enemyFlag && item.Hero != null && !item.Hero.IsDead)
                {
                    bIsWin = false;
                    break;
                }
            }
            if (bIsWin)
            {
                return true;
            }
        }
        #endregion
        #region 胜利条件 - 杀死所有部队
        // Met when every enemy square reports IsDead.
        if ((conditionMask & 2) > 0)
        {
            bool bIsWin = true;
            for (int i = 0; i < iMax; i++)
            {
                var item = m_ArmySquareList[i];
                if (item.Flag == enemyFlag && !item.IsDead)
                {
                    bIsWin = false;
                    break;
                }
            }
            if (bIsWin)
            {
                return true;
            }
        }
        #endregion
        #region 胜利条件 - 杀死敌方多少个小兵
        // Met when the kill count has reached its threshold. enemyFlag Defender reads the left
        // counter and parameter, and any other flag the right ones; 40 kills against a threshold
        // of 40 is met.
        if ((conditionMask & 4) > 0)
        {
            if (enemyFlag == ArmyFlag.Defender)
            {
                if (FightStatistical.LeftKillSBNum >= m_FightParameter.LeftVCParam_KillSB)
                { 
                    return true;
                }
            }
            else
            {
                if (FightStatistical.RightKillSBNum >= m_FightParameter.RightVCParam_KillSB)
                {
                    return true;
                }
            }
        }
        #endregion
        #region 胜利条件 - 时间已到
        // Met once the time left is zero or less.
        if ((conditionMask & 8) > 0)
        {
            float currFightTime = m_FightTime - FightLostTime;
            if (currFightTime <= 0)
            {
                return true;
            }
        }
        #endregion
        #region 胜利条件 - 友方英雄全部死亡
        // The same scan as bit 1, but over the squares whose flag differs from enemyFlag. A win
        // here sets needKillOther to false, as bit 32 also does.
        if ((conditionMask & 16) > 0)
        {
            bool bIsWin = true;
            for (int i = 0; i < iMax; i++)
            {
                var item = m_ArmySquareList[i];
                if (item.Flag != enemyFlag && item.Hero != null && !item.Hero.IsDead)
                {
                    bIsWin = false;
                    break;
                }
            }
            if (bIsWin)
            {
                needKillOther = false;
                return true;
            }
        }
        #endregion
        #region 胜利条件 - 友方部队全部死亡
        if ((conditionMask & 32) > 0)
        {
            bool bIsWin = true;
            for (int i = 0; i < iMax; i++)
            {
                var item = m_ArmySquareList[i];
                if (item.Flag != enemyFlag && !item.IsDead)
                {
                    bIsWin = false;
                    break;
                }
            }
            if (bIsWin)
            {
                needKillOther = false;
                return true;
            }
        }
        #endregion
        return null;
    }
    /// <summary>
    /// 等待战斗中的行为完成
    /// </summary>
    void WaittingFightActOver()
    {
        // Does nothing until CheckFightResultSetFightST raises the flag. It then returns on any
        // tick while an effect track exists, a hero is Yinchanging, or a square whose TimeColor is
        // past FightEnd is still in an AOE, its own or its living hero's.
        if (!m_WaittingFightActOver)
        {
            return;
        }

        if (EffectTrackManage.HasEffectTrack)
        {
            return;
        }

        #region 如果拖尾未消失 则不认为战斗结束
        for (int i = 0, iMax = m_ArmySquareList.Count; i < iMax; i++)
        {
            var item = m_ArmySquareList[i];
            if (item.Hero != null && item.Hero.Yinchanging)
            {
                return;
            }
            if (item.TimeColor > TimeStatus.FightEnd)
            {
                if (item.IsAoeing || (item.Hero != null && !item.Hero.IsDead && item.Hero.IsAoeing))
                {
                    return;
                }
            }            
        }
        #endregion

        // Cleared first, so the ending below runs only once. A loss, a retreat or the last stage
        // end the fight with a 0.5 second timer. Otherwise only the stage ends and the timer waits
        // StageEndDelay; when the timer completes, OnFightEnd reports the result.
        m_WaittingFightActOver = false;

        if (m_FightST == FightST.FightLost || m_FightST == FightST.Retreat
            || m_CurrStage >= m_FightParameter.StageNumber)
        {            
            FightEnd();
            FightEndTimer.Start(0.5f);
        }
        else
        {
            StageEnd();
            FightEndTimer.Start(StageEndDelay);
        }

        WorldActor.SetShoudongTimeScale(TotalLostTime);
    }

    public bool IsFinalStage
    {
        // True once StartFight has run StageNumber times, e.g. after the third call when
        // StageNumber is 3.
        get { return m_CurrStage >= m_FightParameter.StageNumber; }
    }

    public void CheckFightResultSetFightST(FightST st, bool needKillOther)
    {
        // Heroes that are still Yinchanging have manual mode interrupted. Manual mode is also
        // switched off unless this is the final stage of a fight that is not LianYing. The flags
        // set below make WaittingFightActOver start waiting on a later tick.
        int iMax = m_ArmySquareList.Count;

        #region 战斗结束时如果还在手动模式中 则取消手动
        for (int i = 0; i < iMax; i++)
        {
            var item = m_ArmySquareList[i];
            if (item.Hero != null
                && !item.Hero.IsDead
                && item.Hero.Yinchanging
                )
            {
                item.Hero.InterruptShoudong(TotalLostTime);
                if (!IsFinalStage || m_FightParameter.fightType == FightType.LianYing)
                {
                    item.Hero.ActiveShoudong(false);
                }
            }
        }
        #endregion

        #region 重置声音
        MonoEX.SingletonAuto<MemoryAudioManager>.Single.FadeOut(null);
        #endregion

        m_FightST = st;
        m_WaittingFightActOver = true;
        m_NeedKillOther = needKillOther;

        for (int i = 0; i < iMax; i++)
        {
            var item = m_ArmySquareList[i];
            if (item.Hero != null && !item.Hero.IsDead)
            {
                // The time rule used throughout: a square whose TimeColor is at or below FightEnd
                // stops its units at the square's CurrTime, and a later one at each unit's own
                // CurrTime.
                item.Hero.Shape.StopGoForward((int)item.TimeColor <= (int)TimeStatus.FightEnd? item.CurrTime : item.Hero.CurrTime);
            }

            var list = item.m_Soldiers;
            for (int iMaxi = list.Count, i2 = 0; i2 < iMaxi; i2++)
            {
                var sbitem = list[i2];
                if (!sbitem.IsDead)
                {
                    sbitem.Shape.StopGoForward((int)item.TimeColor <= (int)TimeStatus.FightEnd ? item.CurrTime : sbitem.CurrTime);
                }
            }
        }
    }

    void StageEnd()
    {
        // Clears the field after a won, non-final stage. Living heroes wait out their effects and
        // every square releases its grid cells. Attackers then march off along X while defenders
        // escape.
        for (int i = 0, iMax = m_ArmySquareList.Count; i < iMax; i++)
        {
            var item = m_ArmySquareList[i];
            if (item.Hero != null && !item.Hero.IsDead)
            {
                var time = (int)item.TimeColor <= (int)TimeStatus.FightEnd ? item.CurrTime : item.Hero.CurrTime;
                item.Hero.Shape.GetFxDuration(time);
                item.OverheadPanel.AddWait(time);
            }
            item.ClearUnitGrid();
        }


        // right ends up as the attacker square whose living hero has the smallest grid Z; on a tie
        // the first one found is kept.
        ArmySquare right = null;
        for (int i = 0, iMax = m_ArmySquareList.Count; i < iMax; i++)
        {
            var item = m_ArmySquareList[i];
            if (item.Flag == ArmyFlag.Attacker)
            {
                if (item.Hero != null && !item.Hero.IsDead)
                {
                    if (null == right)
                    {
                        right = item;
                    }
                    else if (item.Hero.OwnerGrid.Z < right.Hero.OwnerGrid.Z)
                    {
                        right = item;
                    }
                }
                //改为整排移动
                float speed = 3 * GridMap.OneGridWidth;
                float _;
                if (item.Hero != null && !item.Hero.IsDead)
                {
                    FightGrid p1 = item.Hero.OwnerGrid;
                    float x = p1.X;
                    float z = p1.Z;
                    var tt = (int)item.TimeColor <= (int)TimeStatus.FightEnd ? item.CurrTime : item.Hero.CurrTime;
                    item.Hero.Shape.TimeNeededToMove(tt, x, z, x + 100000, z, speed, out _, out _);
                    item.OverheadPanel.AddMoveTo(tt, x, z, x + 100000, z, speed, out _, out _);
                }
                foreach (var item2 in item.m_Soldiers)
                {
                    if (item2.IsDead)
                    {
                        continue;
                    }
                    {
                        FightGrid p1 = item2.OwnerGrid;
                        float x = p1.X;
                        float z = p1.Z;
                        item2.Shape.TimeNeededToMove((int)item.TimeColor <= (int)TimeStatus.FightEnd ? item.CurrTime : item2.CurrTime, x, z, x + 100000, z, speed, out _, out _);
                    }
                }
                continue;
            }

            if (item.Hero != null && !item.Hero.IsDead)
            {
                item.Hero.DoEscape(null, (int)item.TimeColor <= (int)TimeStatus.FightEnd ? item.CurrTime : item.Hero.CurrTime, true, 1f);
            }
            foreach (var item2 in item.m_Soldiers)
            {
                if (item2.IsDead)
                {
                    continue;
                }
                item2.DoEscape(null, (int)item.TimeColor <= (int)TimeStatus.FightEnd ? item.CurrTime : item2.CurrTime, true, 1f);
            }
        }
        // That hero's effects are stopped at once and again StageEndDelay later.
        if (null != right)
        {
            right.Hero.Shape.StopFx(TotalLostTime, true, false);
            right.Hero.Shape.StopFx(TotalLostTime + StageEndDelay, false, false);
        }
    }

    void FightEnd()
    {
        // The final wrap-up: the same hero wait and grid release as in StageEnd, after which the
        // winners celebrate and the losers escape.
        for (int i = 0, iMax = m_ArmySquareList.Count; i < iMax; i++)
        {
            var item = m_ArmySquareList[i];
            if (item.Hero != null && !item.Hero.IsDead)
            {
                var time = (int)item.TimeColor <= (int)TimeStatus.FightEnd ? item.CurrTime : item.Hero.CurrTime;
                item.Hero.Shape.GetFxDuration(time);
                item.OverheadPanel.AddWait(time);
            }
            item.ClearUnitGrid();
        }

        DPTimeLine.DPRecord_FightEnd(TotalLostTime);

        if (m_FightST == FightST.FightWin)
        {
            // Living attacker soldiers are counted as they switch to wait, and the count picks the
            // post-battle sound. 350 or more plays the full one, 150 to 349 the mid one and fewer
            // the small one, so 200 soldiers play the mid sound.
            int soldierNum = 0;
            for (int i = 0, iMax = m_ArmySquareList.Count; i < iMax; i++)
            {
                var item = m_ArmySquareList[i];
                if (item.Flag == ArmyFlag.Attacker)
                {
                    if (item.Hero != null && !item.Hero.IsDead)
                    {
                        item.Hero.Shape.AddFxFlayData(
                            (int)item.TimeColor <= (int)TimeStatus.FightEnd? item.CurrTime : item.Hero.CurrTime,
                            item.Hero.AnimaTemplate.Huanhu,
                            false, 0f, 0f, -1, 1
                        );
                    }
                    var list = item.m_Soldiers;
                    for (int iMaxi = list.Count, i2 = 0; i2 < iMaxi; i2++)
                    {
                        var sbitem = list[i2];
                        if (!sbitem.IsDead)
                        {
                            soldierNum++;
                            sbitem.Shape.AddFxFlayData(
                                (int)item.TimeColor <= (int)TimeStatus.FightEnd ? item.CurrTime : sbitem.CurrTime,
                                "wait", true, 0f, 0f, -1, 1
                            );
                        }
                    }
                }
                else
                {
                    if (m_NeedKillOther)
                    {
                        // A defender hero flees only in guild fights, and only when its staticID
                        // differs from EnemyKeyUnitFID read through AI_Single.Battlefield. Its
                        // soldiers flee whenever m_NeedKillOther is set.
                        if (item.Hero != null && !item.Hero.IsDead && AI_Single.Battlefield.GetFightParameter().fightType == FightType.Gonghui && item.Hero.staticID != AI_Single.Battlefield.EnemyKeyUnitFID)
                        {
                            item.Hero.DoEscape(null, (int)item.TimeColor <= (int)TimeStatus.FightEnd ? item.CurrTime : item.Hero.CurrTime, true, 1f);
                        }
                        var list = item.m_Soldiers;
                        for (int iMaxi = list.Count, i2 = 0; i2 < iMaxi; i2++)
                        {
                            var sbitem = list[i2];
                            if (!sbitem.IsDead)
                            {
                                sbitem.DoEscape(null, (int)item.TimeColor <= (int)TimeStatus.FightEnd ? item.CurrTime : sbitem.CurrTime, true, 1f);
                            }
                        }
                    }
                }
            }
            AudioFxInfo audioFxInfo;
            if (soldierNum >= 350)
            {
                audioFxInfo = MonoEX.Singleton<SData_FightKeyValue>.Single.ZhanhouAudioFxObj;
            }
            else if (soldierNum >= 150)
            {
                audioFxInfo = MonoEX.Singleton<SData_FightKeyValue>.Single.ZhanhouAudioFxMidObj;
            }
            else
            {
                audioFxInfo = MonoEX.Singleton<SData_FightKeyValue>.Single.ZhanhouAudioFxMinObj;
            }
            AudioFxHelper.CreateAtPosition(TotalLostTime, audioFxInfo, this, 0f, 0f, 0f, 1f, 0f, true);
        }
        else
        {
            // On a retreat the attackers flee over ChetuiTime without delayed death; on a loss
            // they flee over 1 second with it. Nobody flees when the condition met cleared
            // m_NeedKillOther. The defenders celebrate in either case.
            float totalDeadTime = m_FightST == FightST.Retreat ? MonoEX.Singleton<SData_FightKeyValue>.Single.ChetuiTime : 1f;
            bool isDelayDead = !(m_FightST == FightST.Retreat);
            for (int i = 0, iMax = m_ArmySquareList.Count; i < iMax; i++)
            {
                var item = m_ArmySquareList[i];
                if (item.Flag == ArmyFlag.Attacker)
                {
                    if (m_NeedKillOther)
                    {
                        if (item.Hero != null && !item.Hero.IsDead)
                        {
                            item.Hero.DoEscape(null, (int)item.TimeColor <= (int)TimeStatus.FightEnd ? item.CurrTime : item.Hero.CurrTime,
                                isDelayDead, totalDeadTime);
                        }
                        var list = item.m_Soldiers;
                        for (int iMaxi = list.Count, i2 = 0; i2 < iMaxi; i2++)
                        {
                            var sbitem = list[i2];
                            if (!sbitem.IsDead)
                            {
                                sbitem.DoEscape(null, (int)item.TimeColor <= (int)TimeStatus.FightEnd ? item.CurrTime : sbitem.CurrTime,
                                isDelayDead, totalDeadTime);
                            }
                        }
                    }
                    continue;
                }
                if (item.Hero != null && !item.Hero.IsDead)
                {
                    item.Hero.Shape.AddFxFlayData(
                            (int)item.TimeColor <= (int)TimeStatus.FightEnd ? item.CurrTime : item.Hero.CurrTime,
                            item.Hero.AnimaTemplate.Huanhu,
                            false, 0f, 0f, -1, 1
                        );
                }
                var list2 = item.m_Soldiers;
                for (int iMaxi = list2.Count, i2 = 0; i2 < iMaxi; i2++)
                {
                    var sbitem = list2[i2];
                    if (!sbitem.IsDead)
                    {
                        sbitem.Shape.AddFxFlayData(
                                (int)item.TimeColor <= (int)TimeStatus.FightEnd ? item.CurrTime : sbitem.CurrTime,
                                "wait", true, 0f, 0f, -1, 1
                            );
                    }
                }
            }
        }
    }

    FightResult CreateFightResult()
    {
        FightResult fightResult = PrivaLix.Create<FightResult>();
        // IsWin is 2 for a retreat, 1 for a win and 0 otherwise.
        if (m_FightST == FightST.Retreat)
        {
            fightResult.IsWin = 2;
        }
        else
        {
            fightResult.IsWin = m_FightST == FightST.FightWin ? 1 : 0;
        }

        // Capped at the limit: a 90 second fight reported after 95.2 seconds gives 90.
        fightResult.FightTime = Math.Min(m_FightTime, FightLostTime);
        // True after a loss or a retreat, or once the last stage has been reached.
        fightResult.IsAllStageComplate = m_FightST == FightST.FightLost
            || m_FightST == FightST.Retreat
            || !(m_CurrStage < m_FightParameter.StageNumber);
        fightResult.LeftKillSBNum = FightStatistical.LeftKillSBNum;
        fightResult.RightKillSBNum = FightStatistical.RightKillSBNum;
        fightResult.CurrNpcEvent = FightStatistical.CurrNpcEvent;
        fightResult.MaxNpcEvent = FightStatistical.MaxNpcEvent;

        // Only the winning side reports alive soldiers, attackers on a win and defenders
        // otherwise; the other side reports 0.
        ArmyFlag ourFlag = fightResult.IsWin == 1 ? ArmyFlag.Attacker : ArmyFlag.Defender;

        for (int i = 0, iMax = m_ArmySquareList.Count; i < iMax; i++)
        {
            var item = m_ArmySquareList[i];
            // NPC squares produce no per-hero result.
            if (item.Soldier_OrigData.isNpc)
            {
                continue;
            }
            HeroFightResult hero = PrivaLix.Create<HeroFightResult>(new HeroFightResult());
            hero.fid = item.Soldier_OrigData.fid;
            hero.staticDataID = item.Soldier_OrigData.staticHeroID;
            hero.HitCount = item.Hero.HitCount;
            hero.TotalHerohits = item.Hero.TotalHerohits;
            hero.NursedCount = item.Hero.NursedCount;
            hero.KillSoldiersCount = item.Hero.KillSoldiersCount;
            hero.currHP = Math.Max(item.Hero.CurrHP, 0);
            hero.heroLevel = item.Soldier_OrigData.heroLevel;
            hero.heroXJ = item.Soldier_OrigData.hxj;
            hero.heroJJ = item.Soldier_OrigData.hjj;
            hero.MaxHP = item.Hero.FinalMaxHP;
            hero.AliveSoldiers = ourFlag == item.Flag ? item.m_Soldiers.Count : 0;
            hero.ShoudongIsCD = item.Hero.ShoudongIsCD;
            hero.ShoudongIsPower = item.Hero.ShoudongIsPower;

            // Power heroes report their power against NengliangMax. CD heroes report the cooldown
            // elapsed against its full span: start 10, full 40 and now 25 give 15 of 30. A hero
            // with neither mode leaves both fields as created.
            if (hero.ShoudongIsPower)
            {
                hero.currPower = item.Hero.PowerAttr.Power;
                hero.MaxPower = MonoEX.Singleton<SData_FightKeyValue>.Single.NengliangMax;
            }
            else if (hero.ShoudongIsCD)
            {
                hero.currPower = this.TotalLostTime - item.Hero.ShoudongCDStartTime;
                hero.MaxPower = item.Hero.ShoudongCDFullTime - item.Hero.ShoudongCDStartTime;
            }

            if (item.Flag == ArmyFlag.Attacker)
            {
                fightResult.LeftHeros.Add(hero);
            }
            else
            {
                fightResult.RightHeros.Add(hero);
            }
        }

        return fightResult;
    }

    private List<AI_FightUnit> FindEnemyCache = PrivaLix.Create<List<AI_FightUnit>>(new List<AI_FightUnit>());

    /// <summary>
    /// Queued once per unit, since the unit's IsInFindEnemyQueue guards against duplicates. The search runs
    /// later, in DoFindEnemyCache.
    /// </summary>
    public void AddToFindEnemyCache(AI_FightUnit unit)
    {
        if (unit.IsInFindEnemyQueue)
        {
            return;
        }
        FindEnemyCache.Add(unit);
        unit.IsInFindEnemyQueue = true;
    }

    void DoFindEnemyCache()
    {
        if (FindEnemyCache.Count > 0)
        {
            // At most ten searches run per tick, oldest first, so 25 queued units take three ticks
            // (10, 10, 5). Clearing the flag lets a unit be queued again.
            for (int i = 0, iMax = Math.Min(FindEnemyCache.Count, 10); i < iMax; i++)
            {
                var item = FindEnemyCache[0];
                item.Enemy = item.FindEnemy(true);
                FindEnemyCache.RemoveAt(0);
                item.IsInFindEnemyQueue = false;
            }            
        }
    }

    void DoDieUnitCache()
    {
        // A dead soldier leaves its square's soldier list, while a dead hero stays as the square's
        // Hero. Both leave the target and defend lists and start the ten-tick leave countdown.
        var iMax = DieUnitCache.Count;
        if (iMax > 0)
        {
            for (int i = 0; i < iMax; i++)
            {
                var item = DieUnitCache[i];
                #region 移除

                // Any unit that is not a hero is treated here as an AI_Soldier.
                if (!(item is AI_Hero))
                {
                    var sb = item as AI_Soldier;
                    var squareInfo = sb.OwnerArmySquare;
                    squareInfo.m_Soldiers.Remove(sb);
                }
                item.OwnerArmySquare.m_TargetList.Remove(item);
                item.OwnerArmySquare.m_DefendList.Remove(item);
                #endregion

                m_UnitLeaveGridCache.Add(PrivaLix.Create<UnitLeaveGridT>(new UnitLeaveGridT { unit = item }));
            }
            DieUnitCache.Clear();
        }
    }

    private List<AI_FightUnit> DieUnitCache = PrivaLix.Create<List<AI_FightUnit>>(new List<AI_FightUnit>());
    public void OnUnityDie(AI_FightUnit unit)
    {
        // Squares and skill boxes are ignored. Other units are queued and processed at the end of
        // the current or the next tick, so squares' lists are not changed while IterationNext
        // walks them.
        if (unit.UnitType == UnitType.Square || unit.UnitType == UnitType.SkillBox)
        {
            return;
        }
        DieUnitCache.Add(unit);
    }
    #region 方法
    public FightParameter GetFightParameter()
    {
        return m_FightParameter;
    }

    AI_Timer FightEndTimer = PrivaLix.Create<AI_Timer>(new AI_Timer());

    enum CountdownST
    {
        Hide,
        Show,
        ShowRed,
    }
    
    CountdownST m_CountdownST;

    public void AddFightTime(float time)
    {
        // Extends the limit and steps the countdown back one state so it shows again. ShowRed goes
        // to Show, which turns red again only if the new time left is still at or below the
        // threshold. Show goes to Hide, which refreshes the display at the next check.
        if (m_CountdownST > CountdownST.Hide)
        {
            m_CountdownST--;
        }
        m_FightTime += time;
    }

    public void Reset()
    {       
        // Returns the battlefield to a blank fight and must come before SetFightParameter. It
        // rebuilds the per-fight managers, empties every square list and queue, zeroes the time
        // and the ID seed, and clears m_FightParameter. The old NpcEventManage records the time
        // before it is replaced.
        m_WaittingFightActOver = false;
        m_CurrStage = 0;
        _Event = PrivaLix.Create<FightEvent>(new FightEvent());
        if (NpcEventManage != null)
        {
            NpcEventManage.RecordGoTime(TotalLostTime);
        }
        FightStatistical = PrivaLix.Create<FightStatistical>(new FightStatistical(this));
        NpcEventManage = PrivaLix.Create<NpcEventManage>(new NpcEventManage(this));
        m_Sync.Reset();
        AudioPool.Reset();
        TexingTrigger = PrivaLix.Create<TexingTrigger>(new TexingTrigger(this));
        
        if (SkillBoxManage == null)
        {
            SkillBoxManage = PrivaLix.Create<SkillBoxManage>(new SkillBoxManage(this));
        }
        else
        {
            SkillBoxManage.Reset();
        }
        LeftZhihui_HeroCharge = LeftZhihui_SBCharge = false;
        WorldBrightness = 1f;
        m_FightStartTime = 0;
        m_CountdownST = CountdownST.Hide;
        m_LeftPreList.Clear();
        m_RightPreList.Clear();
        m_ArmySquareList.Clear();
        m_totalLostTime = 0;
        BattlefieldPowerAttr = PrivaLix.Create<BattlefieldPowerAttr>(new BattlefieldPowerAttr());
        m_StageParameter = null;
        AudioFXCache.DropAllFX(this);
        MonoEX.SingletonAuto<MemoryAudioManager>.Single.Reset();
        LeftLianzhan = PrivaLix.Create<Lianzhan>(new Lianzhan(this, ArmyFlag.Attacker));
        RightLianzhan = PrivaLix.Create<Lianzhan>(new Lianzhan(this, ArmyFlag.Defender));
        PowerStatistical = PrivaLix.Create<PowerStatistical>(new PowerStatistical(this));
        m_BehindInfo.Reset();
        LeftJianRightNengliang = RightJianLeftNengliang = 0;
        FindEnemyCache.Clear();
        DoDieUnitCache();
        m_NeedRemoveUnitLeave.Clear();
        ClearUnitLeaveGridCache();
        mDPID_Seed = 0;
        DPTimeLine.Reset();
        // A new timer on each reset, so OnFightEnd is subscribed once and no handler from an
        // earlier fight stays attached.
        FightEndTimer = PrivaLix.Create<AI_Timer>(new AI_Timer());
        FightEndTimer.OnComplete += OnFightEnd;
        m_FightParameter = null;
        m_FightST = FightST.None;
        m_Random = PrivaLix.Create<QKRandom>(new QKRandom(1));
        EffectTrackManage = PrivaLix.Create<EffectTrackManage>(new EffectTrackManage(this));

        // The grid is created once, at 108 by 80, and is only reset after that.
        if (GridMap == null)
        {
            GridMap = PrivaLix.Create<GridMap>(new GridMap());
            GridMap.Init(108, 80);
        } 
        else
        {
            GridMap.Reset();
        }
        EffectTrackManage.InitTeachTest();
    }


    public Lianzhan GetLianzhan(ArmyFlag flag)
    {
        // Attacker gets the left Lianzhan and any other flag the right one.
        return flag == ArmyFlag.Attacker ? LeftLianzhan : RightLianzhan;
    }

    public int RandomInt(int min, int max)
    {
        return m_Random.RangeI(min, max);
    }

    public void StartFight()
    {
        // Starts a stage, so the first call makes m_CurrStage 1. Every pending square of both
        // sides is triggered, left before right, before any of them joins; both lists are then
        // emptied.
        m_CurrStage++;
        float lostTime = TotalLostTime;

        for (int i = 0, iMax = m_LeftPreList.Count; i < iMax; i++)
        {
            ArmyFunc.TrigPreSquare(this, m_LeftPreList[i], lostTime);
        }
        for (int i = 0, iMax = m_RightPreList.Count; i < iMax; i++)
        {
            ArmyFunc.TrigPreSquare(this, m_RightPreList[i], lostTime);
        }

        for (int i = 0, iMax = m_LeftPreList.Count; i < iMax; i++)
        {
            this.SquareRealJoin(m_LeftPreList[i], lostTime);
        }
        for (int i = 0, iMax = m_RightPreList.Count; i < iMax; i++)
        {
            this.SquareRealJoin(m_RightPreList[i], lostTime);
        }
        m_LeftPreList.Clear();
        m_RightPreList.Clear();

        NpcEventManage.IterationStart(lostTime);

        m_FightST = FightST.StartDone;
    }

    public void Charge()
    {
        // Sends every square charging and marks the fight's start time, so FightLostTime counts
        // from here.
        float lostTime = TotalLostTime;
        for (int i = 0, iMax = m_ArmySquareList.Count; i < iMax; i++)
        {
            ArmyFunc.ChargeUnit(this, m_ArmySquareList[i], lostTime);
        }
        m_FightStartTime = lostTime;
        m_FightST = FightST.Charge;
        // In a stage fight, each living attacker hero gets the first AttackerRecover entry
        // matching its fid. Any hp above 0 is added. Any cd above 0 becomes power, truncated so
        // 2.8 gives 2, or cooldown, or both if the hero has both modes.
        if (m_StageParameter != null)
        {
            int iMax = m_ArmySquareList.Count;
            for (int i = 0; i < iMax; i++)
            {
                var item = m_ArmySquareList[i];
                if (item.Flag != ArmyFlag.Attacker)
                {
                    continue;
                }
                if (item.Hero == null || item.Hero.IsDead)
                {
                    continue;
                }
                var fid = item.Soldier_OrigData.fid;
                var iMaxj = m_StageParameter.AttackerRecover.Count;
                for (int j = 0; j < iMaxj; j++)
                {
                    var fj = m_StageParameter.AttackerRecover[j] as ArmySquareStageRecover;
                    if (fj.fid == fid)
                    {
                        if (fj.hp > 0)
                        {
                            item.Hero.Add_HP(null, fj.hp, false, true);
                        }
                        if (fj.cd > 0)
                        {
                            if (item.Hero.ShoudongIsPower)
                            {
                                item.Hero.PowerAttr.AddPower((int)fj.cd, false);
                            }
                            if (item.Hero.ShoudongIsCD)
                            {
                                item.Hero.AddCD(fj.cd);
                            }
                        }
                        break;
                    }
                }
            }
            // When set, the stage equips go to every living attacker hero; the charge event fires
            // only after this.
            if (m_StageParameter.LeftStageEquip != null)
            {
                var eq = m_StageParameter.LeftStageEquip;
                for (int i = 0; i < iMax; i++)
                {
                    var item = m_ArmySquareList[i];
                    if (item.Flag != ArmyFlag.Attacker)
                    {
                        continue;
                    }
                    if (item.Hero == null || item.Hero.IsDead)
                    {
                        continue;
                    }
                    item.Hero.AddStageEquips(eq);
                }
            }
        }
        _Event.CallEvent_Charge();
    }

    public FightST FightST
    {
        get { return m_FightST; }
    }

    #endregion
}
