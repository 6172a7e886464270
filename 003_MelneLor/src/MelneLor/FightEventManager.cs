/*
 * Builds NPC event troops from configuration and releases them into a battle when their trigger
 * condition is met. CreateEvent places the squares and queues each event in a pending list. Time
 * checks, hero deaths, soldier deaths and manual skill releases then move matching events to a
 * triggered list, after announcing them through WorldActor. ReleaseEvent later deploys a triggered
 * event's squares by event ID. SkipAll destroys the troops of every event that has not been
 * deployed, pending or triggered.
 */
using System;
using System.Collections.Generic;

namespace MelneLor
{
    /// <summary>
    /// 触发指定事件
    /// </summary>
    public class FightEventManager
    {
        private AI_Battlefield m_Battlefield;
        /// <summary>
        /// Events wait here until a trigger fires, or until DeployInitialEvents places them, or
        /// until skipping or a hero death kills them.
        /// </summary>
        private List<NpcEventEntry> m_PendingEvents = PrivaLix.Create<List<NpcEventEntry>>();
        /// <summary>
        /// Announced events wait here until ReleaseEvent deploys them by EventID.
        /// </summary>
        private List<NpcEventEntry> m_TriggeredEvents = PrivaLix.Create<List<NpcEventEntry>>();

        public FightEventManager(AI_Battlefield battlefield)
        {
            this.m_Battlefield = battlefield;
            // The handlers are attached once here, so every hero death, skill release and soldier
            // death on this battlefield is matched against the pending list.
            this.m_Battlefield.Event.OnHeroDie += this.OnHeroDie;
            this.m_Battlefield.Event.OnSkillRelease += this.OnSkillRelease;
            this.m_Battlefield.Event.OnSoldiersDie += this.OnSoldiersDie;
        }

        //-----------------------------------------------------------------------
        // 创建事件部队
        public void CreateEvent(FightNpcEvent npcEvent, float time)
        {
            ZhenfaInfo zhenfa = MonoEX.Singleton<SData_Zhenfa>.Single.Get(npcEvent.ZhenfaID);
            // ZhenfaIdx selects one deployment of the formation set, and its formations and
            // independentFormations give each square its position.
            TacticalDeployment zhen = zhenfa.ZhenInfo[(int)npcEvent.ZhenfaIdx];

            NpcEventEntry formation = PrivaLix.Create<NpcEventEntry>(new NpcEventEntry(npcEvent));
            // 武将事件
            for (int i = 0; i < npcEvent.HeroList.Count; i++)
            {
                ArmySquareInfo soldier = npcEvent.HeroList[i];
                soldier.UserCtrl = npcEvent.ShowFace;
                FightFormation zhenInfo = zhen.formations[soldier.fid];
                soldier.isNpc = true;
                // 创建
                formation.HeroSquares.Add(m_Battlefield.AddHero(soldier, zhenInfo, npcEvent.HeroModulus, npcEvent.HeroModulus, 1.0F));
            }
            // 士兵事件
            for (int i = 0; i < npcEvent.soldiers.Length; i++)
            {
                int armyId = npcEvent.soldiers[i];
                if (armyId < 1 || MonoEX.Singleton<SData_Army>.Single.Get(armyId) == null)
                {
                    continue;
                }
                // Keys start at 1 and follow the array index, so skipped IDs still use up a slot:
                // with soldiers {0, 5}, army 5 is placed at key 2.
                IndependentFightFormation zhenInfo = zhen.independentFormations[(byte)(i + 1)];
                // 创建
                ArmySquare p16f = m_Battlefield.AddArmyCrossLine(zhenInfo, npcEvent.Flag, armyId, 1000, npcEvent.ShowFace, npcEvent.HeroModulus, npcEvent.HeroModulus);
                p16f.Soldier_OrigData.isNpc = true;
                formation.SoldierSquares.Add(p16f);
            }
            // 唯一标示
            m_Battlefield.PreinitDPActors(time, formation.HeroSquares);
            m_Battlefield.PreinitDPActors(time, formation.SoldierSquares);
            m_PendingEvents.Add(formation);
        }

        //-----------------------------------------------------------------------
        // 获取事件中会用到的所有资源
        public void CollectResources(HashSet<string> resources)
        {
            // Only pending events are scanned, so resources for events already triggered or
            // deployed are not gathered again. The HashSet drops duplicates across events.
            int count = m_PendingEvents.Count;
            for (int i = 0; i < count; i++)
            {
                NpcEventEntry p4c = m_PendingEvents[i];
                DataLoader.AssetBundleDependJasonCollecter(p4c.HeroSquares, resources);
                DataLoader.AssetBundleDependJasonCollecter(p4c.SoldierSquares, resources);

                AudioInfo data = MonoEX.Singleton<SData_Audio>.Single.Get(p4c.NpcEvent.EventAudio);
                // A missing audio entry is skipped, and a sound whose m2Dor3D equals 2 is not
                // added.
                if (data != null && data.m2Dor3D != 2) resources.Add(data.Sound);
            }
        }

        /// <summary>
        /// 跳过全部事件,杀死事件部队
        /// </summary>
        public void SkipAll(float time)
        {
            this.KillEvents(time, m_PendingEvents);
            this.KillEvents(time, m_TriggeredEvents);
        }
        
        private void KillEvents(float time, List<NpcEventEntry> events)
        {
            int count = events.Count;
            // Each entry's troops are destroyed, and then the list is cleared, so no skipped event
            // can trigger or deploy later.
            for (int i = count - 1; i >= 0; i--)
            {
                NpcEventEntry p4c = events[i];
                KillEventTroops(p4c, time);
            }
            events.Clear();
        }

        /// <summary>
        /// 时间触发事件
        /// </summary>
        public void CheckTimeTrigger()
        {
            int count = m_PendingEvents.Count;
            // The loop runs backwards so that RemoveAt(i) shifts only entries already visited. The
            // same pattern is used in every trigger loop below.
            for (int i = count - 1; i >= 0; i--)
            {
                NpcEventEntry p4c = m_PendingEvents[i];
                if (p4c.NpcEvent.Trigger != FightNpcEvent.TriggerType.Time)
                {
                    continue;
                }
                // An event fires once FightLostTime reaches TriggerTime; equal values already trigger
                // it.
                if (m_Battlefield.FightLostTime < p4c.TriggerTime)
                {
                    continue;
                }
                this.TriggerEvent(p4c, this.m_Battlefield.TotalLostTime);
                m_PendingEvents.RemoveAt(i);
            }
        }

        /// <summary>
        /// 绝技触发事件
        /// </summary>
        public void ReleaseEvent(int eventId)
        {
            int count = this.m_TriggeredEvents.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                NpcEventEntry p4c = this.m_TriggeredEvents[i];
                // Every triggered entry with a matching ID is deployed, so events sharing an ID
                // are deployed together. An unknown ID changes nothing.
                if (p4c.NpcEvent.EventID != eventId)
                {
                    continue;
                }
                this.DeployEvent(p4c);
                this.m_TriggeredEvents.RemoveAt(i);
            }
        }

        private void DeployEvent(NpcEventEntry npcEvent)
        {
            float ElapsedTime = this.m_Battlefield.TotalLostTime;

            // Hero squares are placed before soldier squares. Each square is pre-triggered, joined
            // and given any command state before the next one.
            for (int j = 0; j < npcEvent.HeroSquares.Count; j++)
            {
                ArmySquare square = npcEvent.HeroSquares[j];
                this.m_Battlefield.TrigPreSquare(square, ElapsedTime);
                this.m_Battlefield.SquareRealJoin(square, ElapsedTime);
                this.ApplyCommandShadow(npcEvent.NpcEvent, square);
            }
            for (int i = 0; i < npcEvent.SoldierSquares.Count; i++)
            {
                ArmySquare square = npcEvent.SoldierSquares[i];
                this.m_Battlefield.TrigPreSquare(square, ElapsedTime);
                this.m_Battlefield.SquareRealJoin(square, ElapsedTime);
                this.ApplyCommandShadow(npcEvent.NpcEvent, square);
            }
            // M406F is called in a separate pass, only after every square of the event has joined.
            for (int j = 0; j < npcEvent.HeroSquares.Count; j++)
            {
                npcEvent.HeroSquares[j].M406F();
            }
            for (int i = 0; i < npcEvent.SoldierSquares.Count; i++)
            {
                npcEvent.SoldierSquares[i].M406F();
            }

            int EventAudio = npcEvent.NpcEvent.EventAudio;
            // Only positive audio IDs that resolve to an entry are played, at the deployment time.
            if (EventAudio > 0)
            {
                AudioInfo p2b = MonoEX.Singleton<SData_Audio>.Single.Get(EventAudio);
                if (p2b != null) m_Battlefield.AudioPool.Play(ElapsedTime, p2b, m_Battlefield, -1);
            }

            // Only events deployed here are counted; DeployInitialEvents does not add to this
            // count.
            m_Battlefield.FightStatistical.CurrNpcEvent++;
        }

        private void ApplyCommandShadow(FightNpcEvent npcEvent, ArmySquare square)
        {
            // Only attacker events are affected, and only when the left side uses the Zhihui
            // formation type; otherwise the square gets no command.
            if (npcEvent.Flag == ArmyFlag.Attacker && this.m_Battlefield.LeftZhenType == ZhenfaInfo.ZhenfaTypeEnum.Zhihui)
            {
                // 指挥虚影
                if (npcEvent.ShowFace == false ||
                    (this.m_Battlefield.LeftZhihui_HeroCharge && this.m_Battlefield.LeftZhihui_SBCharge))
                {
                    CommandEvent p =  PrivaLix.Create<CommandEvent>();
                    p.Command = CommandEvent.CommandType.ReleaseAll;
                    square.M4071(p);
                }
                else if (this.m_Battlefield.LeftZhihui_HeroCharge)
                {
                    CommandEvent p =  PrivaLix.Create<CommandEvent>();
                    p.Command = CommandEvent.CommandType.ReleaseHero;
                    square.M4071(p);
                }
                else if (this.m_Battlefield.LeftZhihui_SBCharge)
                {
                    CommandEvent p =  PrivaLix.Create<CommandEvent>();
                    p.Command = CommandEvent.CommandType.ReleaseSoldier;
                    square.M4071(p);
                }
            }
        }

        /// <summary>
        /// 剩余时间触发事件
        /// </summary>
        public void DeployInitialEvents(float time)
        {
            int count = m_PendingEvents.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                NpcEventEntry p4c = m_PendingEvents[i];
                if (p4c.NpcEvent.Trigger != FightNpcEvent.TriggerType.Time)
                {
                    continue;
                }
                // Only time events with TriggerTime 0 or less are placed here.
                if (p4c.TriggerTime > 0)
                {
                    continue;
                }

                // Unlike DeployEvent, this only pre-triggers squares and calls M406F. There is no
                // SquareRealJoin, announcement, audio or statistics count, and the entry never
                // reaches the triggered list.
                for (int j = 0; j < p4c.HeroSquares.Count; j++)
                {
                    ArmySquare square = p4c.HeroSquares[j];
                    this.m_Battlefield.TrigPreSquare(square, time);
                }
                for (int j = 0; j < p4c.SoldierSquares.Count; j++)
                {
                    ArmySquare square = p4c.SoldierSquares[j];
                    this.m_Battlefield.TrigPreSquare(square, time);
                }
                for (int j = 0; j < p4c.HeroSquares.Count; j++)
                {
                    p4c.HeroSquares[j].M406F();
                }
                for (int j = 0; j < p4c.SoldierSquares.Count; j++)
                {
                    p4c.SoldierSquares[j].M406F();
                }
                m_PendingEvents.RemoveAt(i);
            }
        }

        public int PendingCount
        {
            get { return this.m_PendingEvents.Count; }
        }

        /// <summary>
        /// 士兵数量触发事件
        /// </summary>
        private void OnSoldiersDie(AI_Soldier soldier, AI_FightUnit killer)
        {
            ArmyFlag fg = soldier.Flag;
            // num stays -1 until the first SoldiersNum event for this side needs it. It is then
            // summed once per death and reused for the other events.
            int num = -1;
            int count = m_PendingEvents.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                NpcEventEntry p4c = m_PendingEvents[i];
                if (p4c.NpcEvent.Flag != fg)
                {
                    continue;
                }
                if (p4c.NpcEvent.Trigger == FightNpcEvent.TriggerType.SoldiersNum)
                {
                    if (num < 0)
                    {
                        num = 0;
                        List<ArmySquare> squares = m_Battlefield.m_ArmySquareList;
                        int count3 = squares.Count;
                        for (int j = 0; j < count3; j++)
                        {
                            ArmySquare p16f = squares[j];
                            if (p16f.flag != fg)
                            {
                                continue;
                            }
                            // Example: two squares on the dead soldier's side with InitUnitCount
                            // 100 and 50 give num 150, so a TriggerValue of 200 fires and 150 does
                            // not.
                            num += p16f.InitUnitCount;
                        }
                    }
                    // Fires when the remaining count drops strictly below TriggerValue.
                    if (num < p4c.TriggerValue)
                    {
                        TriggerEvent(p4c, m_Battlefield.TotalLostTime);
                        m_PendingEvents.RemoveAt(i);
                    }
                }

                // This check and the one above exclude each other, because an entry has only one
                // Trigger value, so an entry removed above is never removed twice.
                if (p4c.NpcEvent.Trigger == FightNpcEvent.TriggerType.SoldiersDieNum)
                {
                    // Attacker events read RightKillSBNum; events for any other flag read
                    // LeftKillSBNum.
                    int dieSoldierNum = fg == ArmyFlag.Attacker ?
                        m_Battlefield.FightStatistical.RightKillSBNum :
                        m_Battlefield.FightStatistical.LeftKillSBNum;

                    // Fires only after deaths exceed TriggerValue; equal counts do not trigger it.
                    if (dieSoldierNum > p4c.TriggerValue)
                    {
                        TriggerEvent(p4c, m_Battlefield.TotalLostTime);
                        m_PendingEvents.RemoveAt(i);
                    }
                }
            }
        }
        
        /// <summary>
        /// 武将死亡触发事件
        /// </summary>
        private void OnHeroDie(AI_Hero hero, AI_FightUnit killer)
        {
            ArmyFlag fg = hero.Flag;
            int count = m_PendingEvents.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                NpcEventEntry p4c = m_PendingEvents[i];
                if (p4c.NpcEvent.Flag != fg)
                {
                    continue;
                }
                // A HeroDie event fires when its TriggerValue equals the dead hero's Fid. An
                // SDRelease event keyed to that hero is killed instead, because OnSkillRelease
                // matches the same Fid.
                if (p4c.NpcEvent.Trigger != FightNpcEvent.TriggerType.HeroDie)
                {
                    if (p4c.NpcEvent.Trigger == FightNpcEvent.TriggerType.SDRelease &&
                        p4c.TriggerValue == hero.Fid)
                    {
                        // 杀死部队,移除
                        this.KillEventTroops(p4c, m_Battlefield.TotalLostTime);
                        m_PendingEvents.RemoveAt(i);
                    }
                }
                else if (p4c.TriggerValue == hero.Fid)
                {
                    TriggerEvent(p4c, m_Battlefield.TotalLostTime);
                    m_PendingEvents.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 技能释放触发事件
        /// </summary>
        private void OnSkillRelease(AI_Hero hero, Skill skill)
        {
            // Only skills with IsShouDong set are considered; any other skill release returns at
            // once.
            if (skill.IsShouDong == false) return;

            ArmyFlag fg = hero.Flag;
            int count = m_PendingEvents.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                NpcEventEntry p4c = m_PendingEvents[i];
                if (p4c.NpcEvent.Flag != fg || p4c.NpcEvent.Trigger != FightNpcEvent.TriggerType.SDRelease)
                {
                    continue;
                }
                if (p4c.TriggerValue == hero.Fid)
                {
                    TriggerEvent(p4c, m_Battlefield.TotalLostTime);
                    m_PendingEvents.RemoveAt(i);
                }
            }
        }
        
        /// <summary>
        /// 事件跳过,杀死事件部队
        /// </summary>
        private void KillEventTroops(NpcEventEntry npcEvent, float time)
        {
            // Hero squares lose the hero's shapes as well as their soldiers'; soldier squares lose
            // only soldier shapes. Removing the entry is left to the caller.
            for (int j = 0; j < npcEvent.HeroSquares.Count; j++)
            {
                ArmySquare square = npcEvent.HeroSquares[j];
                square.Hero.Shape.DestroyAll(this.m_Battlefield, time);
                foreach (AI_Soldier sd in square.m_Soldiers)
                {
                    sd.Shape.DestroyAll(this.m_Battlefield, time);
                }
            }
            for (int i = 0; i < npcEvent.SoldierSquares.Count; i++)
            {
                ArmySquare square = npcEvent.SoldierSquares[i];
                foreach (AI_Soldier sd in square.m_Soldiers)
                {
                    sd.Shape.DestroyAll(this.m_Battlefield, time);
                }
            }
        }
        
        private void TriggerEvent(NpcEventEntry npcEvent, float time)
        {
            // 登场绝技
            this.m_Battlefield.WorldActor.AddNpcEventStart(time, npcEvent.NpcEvent);
            // The troops stay in place until ReleaseEvent is called with this event's EventID.
            // Each caller removes the entry from the pending list.
            this.m_TriggeredEvents.Add(npcEvent);
        }
    }
}
