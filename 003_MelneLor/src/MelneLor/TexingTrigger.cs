/*
 * Decides, for each battlefield event, which hero skills fire, which conditional buffs end and
 * which skill boxes end or start. The constructor hooks one handler to each event on FOwner.Event.
 * Most handlers walk a square list and skip squares without a living hero. They then test passive
 * and manual skills, collect ending buffs into FBuffRemoveList for RemovePendingBuffs, and sweep
 * SkillBoxManage for box ends and starts. Every condition test goes through ContainsCondition and
 * then RangeTriggerMatch.IsTarget, with field arrays naming which ConditionTriggerEnum values
 * count as self-side or enemy-side. Matches fire through TriggerSkill.
 */
using System;
using System.Collections.Generic;

namespace MelneLor
{
    /// <summary>
    /// Routes battlefield events to hero skills, buffs and skill boxes. Each handler runs the same
    /// passes in the same order: the passive skills of each hero, then its manual skill, then the
    /// end checks on its buffs, then the end checks on boxes, then RemovePending, then the start checks
    /// on boxes.
    /// </summary>
    public class TexingTrigger
    {
        /// <summary>
        /// Battlefield whose events this object handles. Every box pass goes through its
        /// SkillBoxManage with its TotalLostTime, and HandleBattlefieldStart and
        /// HandleArmySoldiersFirstLower walk its own square list. Most other handlers take the
        /// square list from the event source's OwnerBattlefield instead, so heroes are looked up on
        /// the battlefield of the unit that raised the event.
        /// </summary>
        private AI_Battlefield FOwner;
        /// <summary>
        /// Each event has a self-side and an enemy-side set like this pair, passed as the first and
        /// second array arguments of the check helpers. ContainsCondition accepts a trigger whose
        /// condition is in either set. The isSelf flag handed to RangeTriggerMatch.IsTarget is true
        /// only when the condition is in the self-side set. Example: a trigger whose TriggerStart
        /// is EnemyYinchangDaduan passes ContainsCondition through EnemyInchargeBlock and reaches
        /// IsTarget with isSelf false.
        /// </summary>
        private ConditionTriggerEnum[] SelfInchargeBlock = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfYinchangDaduan });
        private ConditionTriggerEnum[] EnemyInchargeBlock = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemyYinchangDaduan });
        private ConditionTriggerEnum[] SelfHitFirst = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfHitFirst });
        private ConditionTriggerEnum[] EnemyHitFirst = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemyHitFirst });
        /// <summary>
        /// Used with the soldier thresholds in HandleArmySoldiersFirstLower, where the condition
        /// must also match the slot whose threshold passed.
        /// </summary>
        private ConditionTriggerEnum[] SelfSoldiersLess = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfSoldiersLess });
        private ConditionTriggerEnum[] EnemySoldiersLess = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemySoldiersLess });
        private ConditionTriggerEnum[] SelfLianZhan = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfLianZhan });
        private ConditionTriggerEnum[] EnemyLianZhan = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemyLianZhan });
        /// <summary>
        /// This event has only this one set. HandlePowerFull passes it as the self-side set and
        /// null as the enemy-side set, so a Poweer trigger always reaches IsTarget with isSelf
        /// true.
        /// </summary>
        private ConditionTriggerEnum[] PowerFull = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.Poweer });
        private ConditionTriggerEnum[] SelfYun = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfYun });
        private ConditionTriggerEnum[] EnemyYun = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemyYun });
        private ConditionTriggerEnum[] SelfLostHPFirst = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfLostHPFirst });
        private ConditionTriggerEnum[] EnemyLostHPFirst = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemyLostHPFirst });
        /// <summary>
        /// Shared scratch list for buff removal. Buffs are collected while EffectBuffManage is being
        /// visited and removed only afterwards, in RemovePendingBuffs, which also empties the list
        /// for the next hero.
        /// </summary>
        private List<BuffEntry> FBuffRemoveList = PrivaLix.Create<List<BuffEntry>>(new List<BuffEntry>());
        /// <summary>
        /// IsHeroDieCondition singles out these two values. For them the last argument given to
        /// RangeTriggerMatch.IsTarget is false, while every other condition passes true.
        /// </summary>
        private ConditionTriggerEnum[] SelfHeroDie = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfHeroDie });
        private ConditionTriggerEnum[] EnemyHeroDie = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemyHeroDie });
        /// <summary>
        /// Used by HandleArmyZero only. The check helpers only read these sets and never write to
        /// them.
        /// </summary>
        private ConditionTriggerEnum[] SelfArmyZero = new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfArmyZero };
        private ConditionTriggerEnum[] EnemyArmyZero = new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemyArmyZero };
        /// <summary>
        /// Used by HandleHeroKillHero. The soldier-kill event uses SelfKillArmy and EnemyKillArmy
        /// below, so a trigger keyed to one kind of kill does not react to the other.
        /// </summary>
        private ConditionTriggerEnum[] SelfKill = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfKill });
        private ConditionTriggerEnum[] EnemyKill = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemyKill });
        private ConditionTriggerEnum[] SelfKillArmy = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfKillArmy });
        private ConditionTriggerEnum[] EnemyKillArmy = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemyKillArmy });
        /// <summary>
        /// Used together with HPBelowStart, which first compares the source hero's HP rate against
        /// a float threshold before these conditions are checked.
        /// </summary>
        private ConditionTriggerEnum[] SelfHPLess = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfHPLess });
        private ConditionTriggerEnum[] EnemyHPLess = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemyHPLess });
        private ConditionTriggerEnum[] SelfSquareKill = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfSquareKill });
        private ConditionTriggerEnum[] EnemySquareKill = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemySquareKill });

        /// <summary>
        /// Used only by HandleReleaseSkillTrigger, which also requires the released skill's id to
        /// be listed on the trigger. A ReleaseSkill condition on its own therefore fires nothing.
        /// </summary>
        private ConditionTriggerEnum[] SelfReleaseSkill = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfReleaseSkill });
        private ConditionTriggerEnum[] EnemyReleaseSkill = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemyReleaseSkill });


        /// <summary>
        /// Both Bisha sets contain the combined BishaShoudongTexing value besides the plain Bisha
        /// one. A trigger set to SelfBishaShoudongTexing is therefore matched by
        /// HandleUniqueRelease here, by HandleShoudongRelease through SelfShoudong, and by
        /// HandleTexingRelease through SelfTriggerEffect.
        /// </summary>
        private ConditionTriggerEnum[] SelfBisha = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfBishaTexing, ConditionTriggerEnum.SelfBishaShoudongTexing });
        /// <summary>
        /// The values are listed in a different order than in SelfBisha. Order has no effect, since
        /// ContainsCondition and Array.Exists scan the whole array.
        /// </summary>
        private ConditionTriggerEnum[] EnemyBisha = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemyBishaShoudongTexing, ConditionTriggerEnum.EnemyBishaTexing });

        /// <summary>
        /// Manual-release sets: the plain Shoudong value plus the combined BishaShoudongTexing
        /// value that the Bisha sets also hold.
        /// </summary>
        private ConditionTriggerEnum[] SelfShoudong = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfShoudong, ConditionTriggerEnum.SelfBishaShoudongTexing });
        private ConditionTriggerEnum[] EnemyShoudong = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemyShoudong, ConditionTriggerEnum.EnemyBishaShoudongTexing });

        /// <summary>
        /// Holds the same two values as SelfBisha, so a Texing-type release and a Unique release
        /// react to the same triggers, only through different handlers.
        /// </summary>
        private ConditionTriggerEnum[] SelfTriggerEffect = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.SelfBishaTexing, ConditionTriggerEnum.SelfBishaShoudongTexing });
        private ConditionTriggerEnum[] EnemyTriggerEffect = PrivaLix.Create<ConditionTriggerEnum[]>(new ConditionTriggerEnum[] { ConditionTriggerEnum.EnemyBishaTexing, ConditionTriggerEnum.EnemyBishaShoudongTexing });
        /// <summary>
        /// Hooks fifteen handlers onto FOwner.Event. This class never unhooks them, so the event
        /// keeps this object reachable for as long as it holds the delegates. The battlefield's
        /// Event object must already exist when this runs, since each line dereferences it.
        /// </summary>
        public TexingTrigger(AI_Battlefield battlefield)
        {
            FOwner = battlefield;
            FOwner.Event.OnHeroDie += HandleHeroDie;
            FOwner.Event.OnArmyZero += HandleArmyZero;
            FOwner.Event.OnHeroKillHero += HandleHeroKillHero;
            FOwner.Event.OnHeroKillSoldiers += HandleHeroKillSoldiers;
            FOwner.Event.OnSquareKill += HandleSquareKill;
            FOwner.Event.OnHPFirstLower += HandleHPFirstLower;
            FOwner.Event.OnHeroLostHP += HandleHeroLostHP;
            FOwner.Event.OnLianzhan += HandleLianzhan;
            FOwner.Event.OnBattlefieldStart += HandleBattlefieldStart;
            FOwner.Event.OnHeroHitFirst += HandleHeroHitFirst;
            FOwner.Event.OnArmySoldiersFirstLower += HandleArmySoldiersFirstLower;
            FOwner.Event.OnYun += HandleYun;
            FOwner.Event.OnYinchangInterrupt += HandleYinchangInterrupt;
            FOwner.Event.OnSkillRelease += HandleSkillRelease;
            FOwner.Event.OnPowerFull += HandlePowerFull;
        }

        #region 吟唱打断被动
        /// <summary>
        /// Only squares in the source hero's OwnerBattlefield list are checked. Squares whose Hero is null,
        /// or whose hero has IsDead set, are skipped.
        /// </summary>
        private void HandleYinchangInterrupt(AI_Hero source)
        {
            AI_Hero hero = source;
            // Heroes are gathered from the interrupted hero's own battlefield, while the box
            // passes further down use FOwner.SkillBoxManage.
            List<ArmySquare> list = hero.OwnerBattlefield.m_ArmySquareList;
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;

                // Empty squares and dead heroes are skipped before any pass, so a dead hero's
                // buffs are not checked for ending by this event.
                if ((self == null) || (self.IsDead == true)) continue;

                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;

                // Passive skills are checked only while CanUseSkill is set, and the manual skill only
                // while CanUseActiveSkill is set. Each check is made separately.
                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;

                        // CheckStart tries TriggerStart first and TriggerStart2 only if that
                        // fails. A null SkillTrigger returns false, so skills without a start
                        // trigger are passed over here.
                        if (CheckStart(skillTriggerObj, SelfInchargeBlock, EnemyInchargeBlock, self, hero) == true)
                        {
                            // The second argument tells AddCacheSkill whether AddSkillTrigger also
                            // matches this same event. For manual skills this argument is always
                            // false.
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfInchargeBlock, EnemyInchargeBlock, self, hero));
                        }
                    }
                }

                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;

                    if (CheckStart(skillTriggerObj, SelfInchargeBlock, EnemyInchargeBlock, self, hero) == true)
                    {
                        // TriggerSkill turns this into ActiveShoudong(true) when the skill has
                        // IsShouDong set, and queues it with AddCacheSkill otherwise.
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }

                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;

                    // Buffs have a single end condition, TriggerEnd, so CheckEnd has no second
                    // slot to try.
                    if (CheckEnd(skillTriggerObj, SelfInchargeBlock, EnemyInchargeBlock, self, hero) == true)
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });
                // Must stay inside the hero loop. The collected buffs belong to this hero's
                // EffectBuffManage, and one call after the loop would hand every hero's buffs to
                // the last hero's manager.
                RemovePendingBuffs(self.EffectBuffManage);
            }
            // Box end checks run before RemovePending and before the start checks. A box started by
            // this event is therefore not tested against its end trigger in the same pass.
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;

                // The box itself is passed as self, so the range test in IsTarget is measured
                // between the box and the interrupted hero.
                if (CheckEnd(skillTriggerObj, SelfInchargeBlock, EnemyInchargeBlock, box, hero) == true)
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            // RemovePending takes TotalLostTime, the same time value that RemoveBuff and
            // TriggerBox receive in every pass.
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;

                if (CheckStart(skillTriggerObj, SelfInchargeBlock, EnemyInchargeBlock, box, hero) == true)
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }
        #endregion


        #region 开场触发
        /// <summary>
        /// Has no source. It walks FOwner's own square list and compares TriggerStart with
        /// BattleStart directly, so TriggerStart2 and the range test in RangeTriggerMatch.IsTarget
        /// play no part. Unlike the other handlers it runs no buff or box passes.
        /// </summary>
        private void HandleBattlefieldStart()
        {
            List<ArmySquare> list = FOwner.m_ArmySquareList;
            int count = list.Count;

            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;

                // A hero already marked IsDead at battle start gets none of its BattleStart
                // skills.
                if ((self == null) || (self.IsDead == true)) continue;

                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;

                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;

                        if (skillTriggerObj == null || skillTriggerObj.TriggerStart != ConditionTriggerEnum.BattleStart)
                            continue;

                        SkillTriggerInfo skillTrigger = skill.AddSkillTrigger;
                        // The add flag is true only when AddSkillTrigger exists and its own
                        // TriggerStart is BattleStart. A skill without AddSkillTrigger is queued
                        // with false.
                        bool addTriggerIsBattleStart = skillTrigger != null ? (skillTrigger.TriggerStart == ConditionTriggerEnum.BattleStart) : false;
                        TriggerSkill(self, skill, addTriggerIsBattleStart);
                    }
                }

                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;

                    // This continue moves on to the next square. Because the manual skill is the
                    // last step for this hero, it only skips the TriggerSkill call.
                    if (skillTriggerObj == null || skillTriggerObj.TriggerStart != ConditionTriggerEnum.BattleStart)
                        continue;

                    SkillTriggerInfo skillTrigger = shoudongSkill.AddSkillTrigger;
                    // Here the manual skill gets a computed add flag, though TriggerSkill reads
                    // the flag only when IsShouDong is false.
                    bool addTriggerIsBattleStart = skillTrigger != null ? (skillTrigger.TriggerStart == ConditionTriggerEnum.BattleStart) : false;
                    TriggerSkill(self, shoudongSkill, addTriggerIsBattleStart);
                }
            }
        }
        #endregion

        #region 先手
        /// <summary>
        /// Runs the same passes as the interrupt handler, keyed to the HitFirst sets, with the hero
        /// that struck first as the target of every range test.
        /// </summary>
        private void HandleHeroHitFirst(AI_Hero source)
        {
            AI_Hero hero = source;
            List<ArmySquare> list = hero.OwnerBattlefield.m_ArmySquareList;
            int count = list.Count;

            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;

                if ((self == null) || (self.IsDead == true)) continue;

                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;

                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;

                        if (CheckStart(skillTriggerObj, SelfHitFirst, EnemyHitFirst, self, hero) == true)
                        {
                            // The add flag reuses the same sets and target, so AddSkillTrigger
                            // must also name a HitFirst condition within range to be true.
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfHitFirst, EnemyHitFirst, self, hero));
                        }
                    }
                }

                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;

                    if (CheckStart(skillTriggerObj, SelfHitFirst, EnemyHitFirst, self, hero) == true)
                    {
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }

                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;

                    if (CheckEnd(skillTriggerObj, SelfHitFirst, EnemyHitFirst, self, hero) == true)
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });
                // Empties FBuffRemoveList before the next square, so buffs of one hero never reach
                // another hero's manager.
                RemovePendingBuffs(self.EffectBuffManage);
            }
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;

                // Box ends and starts are tested once per event, after every hero, not once per
                // hero.
                if (CheckEnd(skillTriggerObj, SelfHitFirst, EnemyHitFirst, box, hero) == true)
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;

                if (CheckStart(skillTriggerObj, SelfHitFirst, EnemyHitFirst, box, hero) == true)
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }
        #endregion
        #region 兵力少于
        /// <summary>
        /// The threshold is inclusive. For example, with 500 soldiers left and Int_3rdTriggerStart
        /// at 500, the check passes. When a skill is given, it must also not already be reported by
        /// IsRecorded on unit.OwnerArmySquare.TriggerRecord.
        /// </summary>
        private static bool SoldiersBelowStart(AI_FightUnit unit, SkillTriggerInfo trigger, int soldiers, Skill skill = null)
        {
            return trigger != null && (soldiers <= trigger.Int_3rdTriggerStart) && (skill == null || unit.OwnerArmySquare.TriggerRecord.IsRecorded(skill) == false);
        }
        /// <summary>
        /// Same test against Int_3rdTriggerStart2, the threshold of the second start slot. The
        /// record check is shared, so a skill recorded through either slot is rejected by both.
        /// </summary>
        private static bool SoldiersBelowStart2(AI_FightUnit unit, SkillTriggerInfo trigger, int soldiers, Skill skill = null)
        {
            return trigger != null && (soldiers <= trigger.Int_3rdTriggerStart2) && (skill == null || unit.OwnerArmySquare.TriggerRecord.IsRecorded(skill) == false);
        }
        /// <summary>
        /// Only the trigger and the soldier count are compared, and no record is consulted. An end
        /// can therefore match on any drop at or under Int_3rdTriggerEnd, for example 300 left
        /// against a threshold of 300.
        /// </summary>
        private static bool SoldiersBelowEnd(AI_FightUnit unit, SkillTriggerInfo trigger, int soldiers, Skill skill = null)
        {
            return trigger != null && soldiers <= trigger.Int_3rdTriggerEnd;
        }
        /// <summary>
        /// Walks FOwner's full square list, so every side's heroes see the drop. The square that
        /// fell is the target, and its soldier count InitUnitCount is compared against each threshold.
        /// </summary>
        private void HandleArmySoldiersFirstLower(ArmySquare lowerSquare)
        {
            ArmySquare square = lowerSquare;
            // A square with no Hero ends the event here, before anything is checked.
            if (square.Hero == null) return;

            // Read once before any skill fires, so effects set off during this event do not change
            // the count that later checks compare.
            int SoldiersCount = square.InitUnitCount;
            List<ArmySquare> list = FOwner.m_ArmySquareList;
            int count = list.Count;

            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;
                // Heroes on every side are checked here. Whether a trigger reacts to its own drop
                // or an enemy's is left to the Self/Enemy set and the range test.
                if ((self == null) || (self.IsDead == true)) continue;


                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;

                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;

                        // Each start slot pairs its own threshold with its own range check: slot 1
                        // uses Int_3rdTriggerStart with CheckStart1, slot 2 uses
                        // Int_3rdTriggerStart2 with CheckStart2. Example: thresholds 500 and 200
                        // with 350 left pass only slot 1's threshold, so the skill fires only if
                        // CheckStart1 also accepts.
                        if (((SoldiersBelowStart(self, skillTriggerObj, SoldiersCount, skill) && (CheckStart1(skillTriggerObj, SelfSoldiersLess, EnemySoldiersLess, self, square.Hero) == true)) ||
                            (SoldiersBelowStart2(self, skillTriggerObj, SoldiersCount, skill) && (CheckStart2(skillTriggerObj, SelfSoldiersLess, EnemySoldiersLess, self, square.Hero) == true))))
                        {
                            // The skill is recorded through Record before it fires. From then on,
                            // SoldiersBelowStart and SoldiersBelowStart2 reject it whenever
                            // IsRecorded reports it.
                            self.OwnerArmySquare.TriggerRecord.Record(skill);
                            // The add flag uses plain CheckStart with no soldier threshold, so
                            // AddSkillTrigger only needs its condition and range to match.
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfSoldiersLess, EnemySoldiersLess, self, square.Hero));
                        }
                    }
                }

                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;

                    if (((SoldiersBelowStart(self, skillTriggerObj, SoldiersCount, shoudongSkill) && (CheckStart1(skillTriggerObj, SelfSoldiersLess, EnemySoldiersLess, self, square.Hero) == true)) ||
                        (SoldiersBelowStart2(self, skillTriggerObj, SoldiersCount, shoudongSkill) && (CheckStart2(skillTriggerObj, SelfSoldiersLess, EnemySoldiersLess, self, square.Hero) == true))))
                    {
                        // Records the manual skill on the same TriggerRecord as the passive
                        // skills, so the manual skill also fires through this event at most once
                        // while IsRecorded reports it.
                        self.OwnerArmySquare.TriggerRecord.Record(shoudongSkill);
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }

                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;

                    // A buff ends only when both the end threshold and CheckEnd pass. Either one
                    // alone is not enough.
                    if ((SoldiersBelowEnd(self, skillTriggerObj, SoldiersCount) && (CheckEnd(skillTriggerObj, SelfSoldiersLess, EnemySoldiersLess, self, square.Hero) == true)))
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });
                RemovePendingBuffs(self.EffectBuffManage);
            }
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;

                if ((SoldiersBelowEnd(box, skillTriggerObj, SoldiersCount) && (CheckEnd(skillTriggerObj, SelfSoldiersLess, EnemySoldiersLess, box, square.Hero) == true)))
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;

                // Box starts pass no skill to the threshold helpers, so no record is checked and a
                // box can start again on every later drop under its threshold.
                if (((SoldiersBelowStart(box, skillTriggerObj, SoldiersCount) && (CheckStart1(skillTriggerObj, SelfSoldiersLess, EnemySoldiersLess, box, square.Hero) == true)) ||
                    (SoldiersBelowStart2(box, skillTriggerObj, SoldiersCount) && (CheckStart2(skillTriggerObj, SelfSoldiersLess, EnemySoldiersLess, box, square.Hero) == true))))
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }
        #endregion

        #region 先锋连战
        /// <summary>
        /// With a skill, count is divided by one more than the hero's release count for this chain
        /// id and skill, so each release raises the bar. Example with threshold 3: before any
        /// release, count 3 gives 3/1 = 3 and passes. After one release, count 5 gives 5/2 = 2 in
        /// integer division and fails, and count 6 gives 3 and passes. Without a skill, count is
        /// compared directly.
        /// </summary>
        private static bool LianzhanReachStart(AI_Hero hero, SkillTriggerInfo trigger, int lianzhanID, int count, Skill skill = null)
        {
            if (trigger == null) return false;
            if (skill != null)
                return (count / (hero.GetLianzhanReleaseCount(lianzhanID, skill) + 1)) >= trigger.Int_3rdTriggerStart;

            return count >= trigger.Int_3rdTriggerStart;
        }
        /// <summary>
        /// Same division as LianzhanReachStart, against Int_3rdTriggerStart2. Both read
        /// GetLianzhanReleaseCount with the same id and skill.
        /// </summary>
        private static bool LianzhanReachStart2(AI_Hero hero, SkillTriggerInfo trigger, int lianzhanID, int count, Skill skill = null)
        {
            if (trigger == null) return false;
            if (skill != null)
                return (count / (hero.GetLianzhanReleaseCount(lianzhanID, skill) + 1)) >= trigger.Int_3rdTriggerStart2;

            return count >= trigger.Int_3rdTriggerStart2;

        }
        /// <summary>
        /// Every caller in this class passes no skill, so the result here is count compared
        /// directly with Int_3rdTriggerEnd.
        /// </summary>
        private static bool LianzhanReachEnd(AI_Hero hero, SkillTriggerInfo trigger, int lianzhanID, int count, Skill skill = null)
        {
            if (trigger == null) return false;
            if (skill != null) return (count / (hero.GetLianzhanReleaseCount(lianzhanID, skill) + 1)) >= trigger.Int_3rdTriggerEnd;

            return count >= trigger.Int_3rdTriggerEnd;

        }
        /// <summary>
        /// A win count below 1 ends the chain. Every square's hero, if it has one, gets OnLianzhanDestroy,
        /// dead or alive, and no skill, buff or box checks run.
        /// </summary>
        private void HandleLianzhan(AI_FightUnit source, int id, int winCount)
        {
            int lianzhanID = id;
            int num = winCount;
            AI_FightUnit unit = source;
            if (num < 1)
            {
                List<ArmySquare> list1 = unit.OwnerBattlefield.m_ArmySquareList;
                int num4 = list1.Count;
                for (int j = 0; j < num4; j++)
                {
                    ArmySquare info = list1[j];
                    AI_Hero self = info.Hero;

                    if (self != null)
                    {
                        self.OnLianzhanDestroy(lianzhanID);
                    }
                }
                return;
            }
            // Reached only with at least one win, and the heroes come from the source unit's
            // battlefield.
            List<ArmySquare> list = unit.OwnerBattlefield.m_ArmySquareList;
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;
                if ((self == null) || (self.IsDead == true)) continue;

                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;
                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;
                        // The && binds tighter than ||, so this reads as (slot 1 threshold and
                        // CheckStart1) or (slot 2 threshold and CheckStart2).
                        if (LianzhanReachStart(self, skillTriggerObj, lianzhanID, num, skill) && (CheckStart1(skillTriggerObj, SelfLianZhan, EnemyLianZhan, self, unit) == true) ||
                            (LianzhanReachStart2(self, skillTriggerObj, lianzhanID, num, skill) && (CheckStart2(skillTriggerObj, SelfLianZhan, EnemyLianZhan, self, unit) == true)))
                        {
                            // Called before TriggerSkill, with the same id and skill that
                            // LianzhanReachStart passes to GetLianzhanReleaseCount, so the next
                            // check for this chain sees the new release.
                            self.OnLianzhanSkillRelease(lianzhanID, skill);
                            // The add flag uses plain CheckStart, without the win-count threshold.
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfLianZhan, EnemyLianZhan, self, unit));
                        }
                    }
                }
                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;

                    if (LianzhanReachStart(self, skillTriggerObj, lianzhanID, num, shoudongSkill) && (CheckStart1(skillTriggerObj, SelfLianZhan, EnemyLianZhan, self, unit) == true) ||
                        (LianzhanReachStart2(self, skillTriggerObj, lianzhanID, num, shoudongSkill) && (CheckStart2(skillTriggerObj, SelfLianZhan, EnemyLianZhan, self, unit) == true)))
                    {
                        self.OnLianzhanSkillRelease(lianzhanID, shoudongSkill);
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }

                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;

                    // Buff ends pass no skill, so the raw win count is compared with
                    // Int_3rdTriggerEnd.
                    if ((LianzhanReachEnd(self, skillTriggerObj, lianzhanID, num) && (CheckEnd(skillTriggerObj, SelfLianZhan, EnemyLianZhan, self, unit) == true)))
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });

                RemovePendingBuffs(self.EffectBuffManage);
            }

            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;

                // The hero may be null here because LianzhanReachEnd reads it only when a skill is
                // given.
                if ((LianzhanReachEnd(null, skillTriggerObj, lianzhanID, num) && (CheckEnd(skillTriggerObj, SelfLianZhan, EnemyLianZhan, box, unit) == true)))
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;

                // Box starts also pass no skill, so no release count divides the wins. Example:
                // threshold 4 passes on every event with 4 or more wins.
                if ((LianzhanReachStart(null, skillTriggerObj, lianzhanID, num) && (CheckStart1(skillTriggerObj, SelfLianZhan, EnemyLianZhan, box, unit) == true)) ||
                    (LianzhanReachStart2(null, skillTriggerObj, lianzhanID, num) && (CheckStart2(skillTriggerObj, SelfLianZhan, EnemyLianZhan, box, unit) == true)))
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }
        #endregion


        #region 气势
        /// <summary>
        /// Passive skills are gated on CanUseSkill. The manual skill is gated only on ShoudongSkill
        /// being non-null, not on CanUseActiveSkill.
        /// </summary>
        private void HandlePowerFull(AI_Hero source)
        {
            AI_Hero hero = source;
            List<ArmySquare> list = hero.OwnerBattlefield.m_ArmySquareList;
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;

                if ((self == null) || (self.IsDead == true)) continue;

                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;
                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;

                        // The enemy set is null, so only the Poweer condition can match.
                        if (CheckStart(skillTriggerObj, PowerFull, null, self, hero) == true)
                        {
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, PowerFull, null, self, hero));
                            // ClearPower runs on hero, the event source, not on self, right after
                            // each passive skill that fires. The manual skill branch below does
                            // not clear it.
                            hero.PowerAttr.ClearPower();
                        }
                    }
                }

                if (self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;

                    if (CheckStart(skillTriggerObj, PowerFull, null, self, hero) == true)
                    {
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }

                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;

                    if (CheckEnd(skillTriggerObj, PowerFull, null, self, hero) == true)
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });
                // Buff ends and box passes use the same single Poweer set, with the source hero as
                // target.
                RemovePendingBuffs(self.EffectBuffManage);

            }
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;

                if (CheckEnd(skillTriggerObj, PowerFull, null, box, hero) == true)
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;

                if (CheckStart(skillTriggerObj, PowerFull, null, box, hero) == true)
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }
        #endregion

        #region 韵
        /// <summary>
        /// Keyed to SelfYun and EnemyYun with the source hero as target. Unlike the soldier and HP
        /// handlers there is no threshold, so any trigger whose condition and range match fires.
        /// </summary>
        private void HandleYun(AI_Hero source)
        {
            AI_Hero hero = source;
            List<ArmySquare> list = hero.OwnerBattlefield.m_ArmySquareList;
            int count = list.Count;

            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;

                if ((self == null) || (self.IsDead == true)) continue;


                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;

                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;

                        if (CheckStart(skillTriggerObj, SelfYun, EnemyYun, self, hero) == true)
                        {
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfYun, EnemyYun, self, hero));
                        }
                    }
                }

                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;

                    if (CheckStart(skillTriggerObj, SelfYun, EnemyYun, self, hero) == true)
                    {
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }

                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;

                    if (CheckEnd(skillTriggerObj, SelfYun, EnemyYun, self, hero) == true)
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });
                RemovePendingBuffs(self.EffectBuffManage);
            }
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;

                if (CheckEnd(skillTriggerObj, SelfYun, EnemyYun, box, hero) == true)
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;

                if (CheckStart(skillTriggerObj, SelfYun, EnemyYun, box, hero) == true)
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }
        #endregion

        #region 掉兵
        /// <summary>
        /// The value compared is whatever the caller passes. HandleHeroLostHP passes remaining, so
        /// a threshold of 1000 passes once remaining is 1000 or less.
        /// </summary>
        private static bool LostHPBelowStart(SkillTriggerInfo trigger, int value)
        {
            return trigger != null && value <= trigger.Int_3rdTriggerStart;
        }
        /// <summary>
        /// Threshold of the second start slot, checked the same inclusive way.
        /// </summary>
        private static bool LostHPBelowStart2(SkillTriggerInfo trigger, int value)
        {
            return trigger != null && value <= trigger.Int_3rdTriggerStart2;
        }
        /// <summary>
        /// End threshold, checked the same inclusive way.
        /// </summary>
        private static bool LostHPBelowEnd(SkillTriggerInfo trigger, int value)
        {
            return trigger != null && value <= trigger.Int_3rdTriggerEnd;
        }
        /// <summary>
        /// The thresholds compare remaining, not lost. Example: remaining 800 against
        /// Int_3rdTriggerStart 1000 passes slot 1's threshold, and the skill fires if CheckStart1
        /// also accepts.
        /// </summary>
        private void HandleHeroLostHP(AI_Hero source, int lost, int remaining)
        {
            int num = remaining;
            AI_Hero hero = source;
            List<ArmySquare> list = hero.OwnerBattlefield.m_ArmySquareList;
            int count = list.Count;

            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;

                if ((self == null) || (self.IsDead == true)) continue;

                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;
                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;
                        // Pairs each slot's threshold with that slot's own range check, as in the
                        // soldier handler.
                        if ((LostHPBelowStart(skillTriggerObj, num) && (CheckStart1(skillTriggerObj, SelfLostHPFirst, EnemyLostHPFirst, self, hero) == true)) ||
                            (LostHPBelowStart2(skillTriggerObj, num) && (CheckStart2(skillTriggerObj, SelfLostHPFirst, EnemyLostHPFirst, self, hero) == true)))
                        {
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfLostHPFirst, EnemyLostHPFirst, self, hero));
                        }
                    }
                }
                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {

                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;
                    if ((LostHPBelowStart(skillTriggerObj, num) && (CheckStart1(skillTriggerObj, SelfLostHPFirst, EnemyLostHPFirst, self, hero) == true)) ||
                        (LostHPBelowStart2(skillTriggerObj, num) && (CheckStart2(skillTriggerObj, SelfLostHPFirst, EnemyLostHPFirst, self, hero) == true)))
                    {
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }

                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;
                    // A buff ends only when remaining is at or under its end threshold and
                    // CheckEnd accepts.
                    if (LostHPBelowEnd(skillTriggerObj, num) && (CheckEnd(skillTriggerObj, SelfLostHPFirst, EnemyLostHPFirst, self, hero) == true))
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });
                RemovePendingBuffs(self.EffectBuffManage);
            }

            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;
                // Box ends return early unless TriggerEnd is one of the two LostHP conditions and
                // remaining is at or under Int_3rdTriggerEnd.
                if ((skillTriggerObj == null) || ((skillTriggerObj.TriggerEnd != ConditionTriggerEnum.SelfLostHPFirst) &&
                    (skillTriggerObj.TriggerEnd != ConditionTriggerEnum.EnemyLostHPFirst)) || (LostHPBelowEnd(skillTriggerObj, num) == false)) return;
                if ((LostHPBelowEnd(skillTriggerObj, num) == true) && (CheckEnd(skillTriggerObj, SelfLostHPFirst, EnemyLostHPFirst, box, hero) == true))
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;
                if ((skillTriggerObj == null) || ((skillTriggerObj.TriggerStart != ConditionTriggerEnum.SelfLostHPFirst) &&
                    (skillTriggerObj.TriggerStart != ConditionTriggerEnum.EnemyLostHPFirst)) || (LostHPBelowStart(skillTriggerObj, num) == false)) return;
                // Written without inner brackets. && binds tighter than ||, so the two slots are
                // still tested as separate threshold and range pairs.
                if ((LostHPBelowStart(skillTriggerObj, num) == true) && (CheckStart1(skillTriggerObj, SelfLostHPFirst, EnemyLostHPFirst, box, hero) == true) ||
                    (LostHPBelowStart2(skillTriggerObj, num) == true) && (CheckStart2(skillTriggerObj, SelfLostHPFirst, EnemyLostHPFirst, box, hero) == true))
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });

        }
        #endregion



        #region 部队阵亡
        /// <summary>
        /// Removes every collected buff from the given manager at TotalLostTime, then clears the
        /// list even when it was empty. Callers run it once after each ForEachConditionalBuff pass,
        /// with that same manager, before collecting for the next hero.
        /// </summary>
        private void RemovePendingBuffs(EffectBuffManager buffs)
        {
            if (FBuffRemoveList.Count > 0)
            {
                foreach (BuffEntry buff in FBuffRemoveList)
                {
                    buffs.RemoveBuff(buff, FOwner.TotalLostTime);
                }
            }
            FBuffRemoveList.Clear();
        }

        /// <summary>
        /// In the final stage of a fight that is not LianYing, the event continues only if some
        /// square has no Hero, or holds another living hero whose flag equals the dead hero's
        /// Flag. In every other case it always continues.
        /// </summary>
        private void HandleHeroDie(AI_Hero deadHero, AI_FightUnit killer)
        {
            AI_Hero hero = deadHero;
            bool thisHeroDieTrigger = false;

            // IsFinalStage is read from the dead hero's battlefield, while the fight type comes
            // from FOwner.GetFightParameter().
            if (hero.OwnerBattlefield.IsFinalStage && FOwner.GetFightParameter().fightType != FightType.LianYing)
            {
                List<ArmySquare> squareList1 = hero.OwnerBattlefield.m_ArmySquareList;
                for (int i = 0; i < squareList1.Count; i++)
                {
                    ArmySquare square = squareList1[i];
                    // The square of the dead hero itself is excluded by the inequality with hero.
                    // Squares whose hero has IsDead set do not count.
                    if (square.Hero == null || (square.flag == hero.Flag && !square.Hero.IsDead && square.Hero != hero))
                    {
                        thisHeroDieTrigger = true;
                        break;
                    }
                }
                // Returning here skips every pass, so no HeroDie trigger fires for this death.
                if (!thisHeroDieTrigger) return;
            }
            else
            {
                thisHeroDieTrigger = true;
            }

            List<ArmySquare> list = hero.OwnerBattlefield.m_ArmySquareList;
            int count = list.Count;

            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;

                if ((self == null) || (self.IsDead == true)) continue;

                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;

                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;

                        // For HeroDie conditions the last IsTarget argument is false (see
                        // IsHeroDieCondition). That is the only way the range test is called
                        // differently from other events.
                        if (CheckStart(skillTriggerObj, SelfHeroDie, EnemyHeroDie, self, hero) == true)
                        {
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfHeroDie, EnemyHeroDie, self, hero));
                        }
                    }
                }

                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;
                    if (CheckStart(skillTriggerObj, SelfHeroDie, EnemyHeroDie, self, hero) == true)
                    {
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }

                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;

                    if (CheckEnd(skillTriggerObj, SelfHeroDie, EnemyHeroDie, self, hero) == true)
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });

                RemovePendingBuffs(self.EffectBuffManage);
            }
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;

                // Boxes are tested against the dead hero as target, the same as the skills and
                // buffs above.
                if (CheckEnd(skillTriggerObj, SelfHeroDie, EnemyHeroDie, box, hero) == true)
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;

                if (CheckStart(skillTriggerObj, SelfHeroDie, EnemyHeroDie, box, hero) == true)
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }
        /// <summary>
        /// Checks the zeroed square's own OwnerBattlefield list, with the square's Hero as target. It returns
        /// at once when Hero is null.
        /// </summary>
        private void HandleArmyZero(ArmySquare zeroSquare)
        {
            ArmySquare square = zeroSquare;
            if (square.Hero == null) return;

            List<ArmySquare> list = square.OwnerBattlefield.m_ArmySquareList;
            int count = list.Count;

            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;

                if ((self == null) || (self.IsDead == true)) continue;

                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;

                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;

                        // No soldier count is compared here. Matching depends only on the ArmyZero
                        // condition and the range test against the square's hero.
                        if (CheckStart(skillTriggerObj, SelfArmyZero, EnemyArmyZero, self, square.Hero) == true)
                        {
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfArmyZero, EnemyArmyZero, self, square.Hero));
                        }
                    }
                }

                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;

                    if (CheckStart(skillTriggerObj, SelfArmyZero, EnemyArmyZero, self, square.Hero) == true)
                    {
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }

                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;

                    if (CheckEnd(skillTriggerObj, SelfArmyZero, EnemyArmyZero, self, square.Hero) == true)
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });

                RemovePendingBuffs(self.EffectBuffManage);
            }
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;

                if (CheckEnd(skillTriggerObj, SelfArmyZero, EnemyArmyZero, box, square.Hero) == true)
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);

            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;

                if (CheckStart(skillTriggerObj, SelfArmyZero, EnemyArmyZero, box, square.Hero) == true)
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }
        /// <summary>
        /// Every check uses the killer as target, and the killer's OwnerBattlefield supplies the
        /// square list.
        /// </summary>
        private void HandleHeroKillHero(AI_Hero killer, AI_Hero victim)
        {
            AI_Hero attacker = killer;
            List<ArmySquare> list = attacker.OwnerBattlefield.m_ArmySquareList;
            int count = list.Count;

            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;

                if ((self == null) || (self.IsDead == true)) continue;

                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;

                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;

                        if (CheckStart(skillTriggerObj, SelfKill, EnemyKill, self, attacker) == true)
                        {
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfKill, EnemyKill, self, attacker));
                        }
                    }
                }

                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;

                    if (CheckStart(skillTriggerObj, SelfKill, EnemyKill, self, attacker) == true)
                    {
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }

                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;

                    if (CheckEnd(skillTriggerObj, SelfKill, EnemyKill, self, attacker) == true)
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });
                RemovePendingBuffs(self.EffectBuffManage);
            }
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;

                if (CheckEnd(skillTriggerObj, SelfKill, EnemyKill, box, attacker) == true)
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;
                if (CheckStart(skillTriggerObj, SelfKill, EnemyKill, box, attacker) == true)
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }

        /// <summary>
        /// Same passes as HandleHeroKillHero, but keyed to the KillArmy sets, with the killer as
        /// target.
        /// </summary>
        private void HandleHeroKillSoldiers(AI_Hero killer, AI_Soldier victim)
        {
            AI_Hero attacker = killer;
            List<ArmySquare> list = attacker.OwnerBattlefield.m_ArmySquareList;
            int count = list.Count;

            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;

                if ((self == null) || (self.IsDead == true)) continue;

                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;
                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;

                        if (CheckStart(skillTriggerObj, SelfKillArmy, EnemyKillArmy, self, attacker) == true)
                        {
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfKillArmy, EnemyKillArmy, self, attacker));
                        }
                    }
                }

                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;

                    if (CheckStart(skillTriggerObj, SelfKillArmy, EnemyKillArmy, self, attacker) == true)
                    {
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }

                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;

                    if (CheckEnd(skillTriggerObj, SelfKillArmy, EnemyKillArmy, self, attacker) == true)
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });
                RemovePendingBuffs(self.EffectBuffManage);
            }
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;

                if (CheckEnd(skillTriggerObj, SelfKillArmy, EnemyKillArmy, box, attacker) == true)
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;

                if (CheckStart(skillTriggerObj, SelfKillArmy, EnemyKillArmy, box, attacker) == true)
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }
        #endregion


        #region 战斗行动时
        private void HandleHeroAction(AI_Hero hero)
        {
        }
        #endregion

        #region 战斗行动完毕后
        /// <summary>
        /// Uses a strict comparison, so a rate equal to the threshold does not fire. When a skill
        /// is given, hero must be non-null, and skills already reported by triggerMinHP.IsRecorded
        /// are rejected.
        /// </summary>
        private static bool HPBelowStart(SkillTriggerInfo trigger, float hpRate, AI_Hero hero = null, Skill skill = null)
        {
            if (trigger == null) return false;
            // hero is read only inside this branch, which is why the buff and box calls can leave
            // out both hero and skill.
            if (skill != null && hero.triggerMinHP.IsRecorded(skill)) return false;

            // Example: 30 of 100 HP gives 0.3. A threshold of 0.3 does not pass, and 0.31 does.
            return hpRate < trigger.Float_3rdTriggerStart;
        }
        private void HandleHPFirstLower(AI_Hero source)
        {
            AI_Hero hero = source;
            // Both sides are cast to float before dividing, so 30 and 100 give 0.3 rather than the
            // integer 0. The rate of the source hero is the one every hero's triggers compare.
            float hpBfb = (float)hero.CurrHP / (float)hero.FinalMaxHP;
            List<ArmySquare> list = hero.OwnerBattlefield.m_ArmySquareList;
            int count = list.Count;

            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;

                if ((self == null) || (self.IsDead == true)) continue;

                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;

                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;

                        // Only the first start slot is considered here, through CheckStart after
                        // the float threshold. The record check inside HPBelowStart keeps the
                        // skill from firing again.
                        if (HPBelowStart(skillTriggerObj, hpBfb, self, skill) && (CheckStart(skillTriggerObj, SelfHPLess, EnemyHPLess, self, hero) == true))
                        {
                            // Recorded on self's triggerMinHP before firing, so this hero's skill
                            // passes HPBelowStart no more while IsRecorded reports it.
                            self.triggerMinHP.Record(skill);
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfHPLess, EnemyHPLess, self, hero));
                        }
                    }
                }

                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;

                    if (HPBelowStart(skillTriggerObj, hpBfb, self, shoudongSkill) && (CheckStart(skillTriggerObj, SelfHPLess, EnemyHPLess, self, hero) == true))
                    {
                        self.triggerMinHP.Record(shoudongSkill);
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }

                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;
                    // End checks call HPBelowStart without hero or skill, so no record is checked
                    // and a buff can end on any later drop under the threshold.
                    if (HPBelowStart(skillTriggerObj, hpBfb) && CheckEnd(skillTriggerObj, SelfHPLess, EnemyHPLess, self, hero) == true)
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });
                RemovePendingBuffs(self.EffectBuffManage);
            }
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;


                if (HPBelowStart(skillTriggerObj, hpBfb) && CheckEnd(skillTriggerObj, SelfHPLess, EnemyHPLess, box, hero) == true)
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;

                // Box starts skip the record as well, so a box can start on each event while the
                // rate stays under its threshold.
                if (HPBelowStart(skillTriggerObj, hpBfb) && CheckStart(skillTriggerObj, SelfHPLess, EnemyHPLess, box, hero) == true)
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }
        /// <summary>
        /// Exits when the killing square has no Hero. Its hero is the target for every check.
        /// </summary>
        private void HandleSquareKill(ArmySquare killerSquare, AI_FightUnit victim)
        {
            ArmySquare attacker = killerSquare;
            if (attacker.Hero == null) return;

            List<ArmySquare> list = attacker.OwnerBattlefield.m_ArmySquareList;
            int count = list.Count;

            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;

                if ((self == null) || (self.IsDead == true)) continue;

                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;

                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;

                        // The killing square's hero is the target. victim takes no part in
                        // matching.
                        if (CheckStart(skillTriggerObj, SelfSquareKill, EnemySquareKill, self, attacker.Hero) == true)
                        {
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfSquareKill, EnemySquareKill, self, attacker.Hero));
                        }
                    }
                }

                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;

                    if (CheckStart(skillTriggerObj, SelfSquareKill, EnemySquareKill, self, attacker.Hero) == true)
                    {
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }

                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;
                    if (CheckEnd(skillTriggerObj, SelfSquareKill, EnemySquareKill, self, attacker.Hero) == true)
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });
                RemovePendingBuffs(self.EffectBuffManage);

            }
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;
                if (CheckEnd(skillTriggerObj, SelfSquareKill, EnemySquareKill, box, attacker.Hero) == true)
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;
                if (CheckStart(skillTriggerObj, SelfSquareKill, EnemySquareKill, box, attacker.Hero) == true)
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }

        #endregion


        #region 触发
        /// <summary>
        /// A manual skill only calls ActiveShoudong(true), and only on an AI_Hero owner. Other
        /// owners are ignored, and addTrigger is not used. A passive skill goes to AddCacheSkill with
        /// addTrigger.
        /// </summary>
        private void TriggerSkill(AI_FightUnit owner, Skill skill, bool addTrigger)
        {
            if (skill.IsShouDong)
            {
                AI_Hero hero = owner as AI_Hero;
                if (hero != null)
                {
                    hero.ActiveShoudong(true);
                }
            }
            else
            {
                #region 接口-触发被动技能 
                // Passes addTrigger and a constant true to AddCacheSkill. This class only queues
                // the skill and does not look at any result.
                owner.AddCacheSkill(skill, addTrigger, true);
                #endregion
            }
        }
        /// <summary>
        /// Returns true when condition is in either array. A null array counts as empty, so passing
        /// null for enemyConditions limits matching to the self-side set. Example: SelfHitFirst
        /// against the HitFirst pair is found in the first loop, and the second loop is skipped.
        /// </summary>
        private static bool ContainsCondition(ConditionTriggerEnum condition, ConditionTriggerEnum[] selfConditions, ConditionTriggerEnum[] enemyConditions)
        {
            bool flag = false;
            int num = selfConditions == null ? 0 : selfConditions.Length;
            for (int i = 0; i < num; i++)
            {
                if (selfConditions[i] == condition)
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                int num2 = enemyConditions == null ? 0 : enemyConditions.Length;
                for (int i = 0; i < num2; i++)
                {
                    if (enemyConditions[i] == condition)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            if (!flag) return false;

            return true;
        }

        /// <summary>
        /// Returns false at once for a null trigger. Otherwise slot 1 is tried first, and slot 2
        /// only if slot 1 fails, by the short-circuit ||.
        /// </summary>
        private static bool CheckStart(SkillTriggerInfo triggerInfo, ConditionTriggerEnum[] selfConditions, ConditionTriggerEnum[] enemyConditions, AI_FightUnit self, AI_FightUnit target)
        {
            if (triggerInfo == null) return false;
            return CheckStart1(triggerInfo, selfConditions, enemyConditions, self, target) || CheckStart2(triggerInfo, selfConditions, enemyConditions, self, target);
        }
        /// <summary>
        /// Tests the first start slot: the condition must be in one of the sets, and then IsTarget
        /// decides the range using this slot's own second-level value, IsSelfStart, int array and
        /// float, with HeroAndSoldiers.
        /// </summary>
        private static bool CheckStart1(SkillTriggerInfo triggerInfo, ConditionTriggerEnum[] selfConditions, ConditionTriggerEnum[] enemyConditions, AI_FightUnit self, AI_FightUnit target)
        {
            SkillTriggerInfo trigger = triggerInfo;
            if (trigger == null) return false;
            if (ContainsCondition(trigger.TriggerStart, selfConditions, enemyConditions) == false) return false;

            // Array.Exists throws on a null array, so selfConditions must be non-null here even
            // though ContainsCondition accepts null. Every caller in this class passes a field
            // array. Since ContainsCondition already passed, false means the condition was found
            // in the enemy set.
            bool isSelf = Array.Exists(selfConditions, e => e == trigger.TriggerStart);

            return RangeTriggerMatch.IsTarget(self, target, isSelf, trigger._2ndTriggerStart, trigger.IsSelfStart, trigger.IntArray_4rdTriggerStart,
                trigger.Float_4rdTriggerStart, HeroOrArmyEnum.HeroAndSoldiers, !IsHeroDieCondition(trigger.TriggerStart));
        }
        /// <summary>
        /// Mirrors CheckStart1 for the second start slot, reading TriggerStart2, _2ndTriggerStart2,
        /// IsSelfStart2 and this slot's own int array and float.
        /// </summary>
        private static bool CheckStart2(SkillTriggerInfo triggerInfo, ConditionTriggerEnum[] selfConditions, ConditionTriggerEnum[] enemyConditions, AI_FightUnit self, AI_FightUnit target)
        {
            SkillTriggerInfo trigger = triggerInfo;
            if (trigger == null) return false;
            if (ContainsCondition(trigger.TriggerStart2, selfConditions, enemyConditions) == false) return false;

            bool isSelf = Array.Exists(selfConditions, e => e == trigger.TriggerStart2);

            return RangeTriggerMatch.IsTarget(self, target, isSelf, trigger._2ndTriggerStart2, trigger.IsSelfStart2, trigger.IntArray_3rdTriggerStart2,
                trigger.Float_3rdTriggerStart2, HeroOrArmyEnum.HeroAndSoldiers, !IsHeroDieCondition(trigger.TriggerStart2));
        }
        /// <summary>
        /// The only end slot. There is no second end condition, so an end trigger matches only
        /// through TriggerEnd.
        /// </summary>
        private static bool CheckEnd(SkillTriggerInfo triggerInfo, ConditionTriggerEnum[] selfConditions, ConditionTriggerEnum[] enemyConditions, AI_FightUnit self, AI_FightUnit target)
        {
            SkillTriggerInfo trigger = triggerInfo;
            if (trigger == null) return false;
            if (ContainsCondition(trigger.TriggerEnd, selfConditions, enemyConditions) == false) return false;

            bool isSelf = Array.Exists(selfConditions, e => e == trigger.TriggerEnd);

            return RangeTriggerMatch.IsTarget(self, target, isSelf, trigger._2ndTriggerEnd, trigger.IsSelfEnd, trigger.IntArray_4rdTriggerEnd,
                trigger.Float_4rdTriggerEnd, HeroOrArmyEnum.HeroAndSoldiers, !IsHeroDieCondition(trigger.TriggerEnd));
        }

        /// <summary>
        /// Turns the last IsTarget argument off for the two HeroDie conditions and on for every
        /// other condition.
        /// </summary>
        private static bool IsHeroDieCondition(ConditionTriggerEnum condition)
        {
            return (condition == ConditionTriggerEnum.SelfHeroDie) || (condition == ConditionTriggerEnum.EnemyHeroDie);
        }
        #endregion


        #region 释放技能时
        private void HandleSkillRelease(AI_Hero source, Skill releasedSkill)
        {
            // IsShouDong is checked first, so a manual skill goes to HandleShoudongRelease
            // whatever its SkillType. A non-manual skill of any other type only reaches the id
            // pass below.
            if (releasedSkill.IsShouDong)
            {
                this.HandleShoudongRelease(source, releasedSkill);
            }
            else
            {
                switch (releasedSkill.SkillType)
                {
                    case SkillType.Texing:
                        this.HandleTexingRelease(source, releasedSkill);
                        break;
                    case SkillType.Unique:
                        this.HandleUniqueRelease(source, releasedSkill);
                        break;
                }
            }
            // Runs after the branch above for every release, manual or not. Buffs and boxes
            // already ended or started by the type-specific pass are therefore seen by the
            // id-based pass.
            this.HandleReleaseSkillTrigger(source, releasedSkill);
        }
        /// <summary>
        /// Matches on the released skill's id. A null trigger or id list gives false instead of
        /// throwing.
        /// </summary>
        private bool ContainsReleasedSkill(SkillTriggerInfo trigger, Skill released)
        {
            Skill skill = released;
            // Example: an id list of 101 and 205 and a released skill with id 205 returns true.
            return trigger != null && trigger.IntArray_3rdTriggerStart != null && Array.Exists(trigger.IntArray_3rdTriggerStart, (int element) => element == skill.id);
        }
        /// <summary>
        /// Fires triggers that name the released skill by id. Passive skills need the id in
        /// IntArray_3rdTriggerStart plus a ReleaseSkill condition and range match, with the
        /// releasing hero as target.
        /// </summary>
        private void HandleReleaseSkillTrigger(AI_Hero source, Skill released)
        {
            Skill _skill = released;
            AI_Hero hero = source;
            List<ArmySquare> list = hero.OwnerBattlefield.m_ArmySquareList;
            int count = list.Count;

            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;

                if ((self == null) || (self.IsDead == true)) continue;

                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;

                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;

                        // ContainsReleasedSkill runs first, so a trigger without an id list is
                        // rejected before any range test.
                        if (ContainsReleasedSkill(skillTriggerObj, _skill) && (CheckStart(skillTriggerObj, SelfReleaseSkill, EnemyReleaseSkill, self, hero) == true))
                        {
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfReleaseSkill, EnemyReleaseSkill, self, hero));
                        }
                    }
                }

                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;
                    // The manual skill first needs TriggerStart, the first slot, to be one of the
                    // two ReleaseSkill conditions. CheckStart below may still pass through either
                    // slot.
                    if (skillTriggerObj != null && (skillTriggerObj.TriggerStart == ConditionTriggerEnum.SelfReleaseSkill || skillTriggerObj.TriggerStart == ConditionTriggerEnum.EnemyReleaseSkill))
                    {
                        if (Array.Exists(skillTriggerObj.IntArray_3rdTriggerStart, (int element) => element == _skill.id) && ContainsReleasedSkill(skillTriggerObj, _skill) && (CheckStart(skillTriggerObj, SelfReleaseSkill, EnemyReleaseSkill, self, hero) == true))
                        {
                            TriggerSkill(self, shoudongSkill, false);
                        }
                    }
                }

                // Buff ends here are keyed on the released skill's id as well as on condition and
                // range.
                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;
                    if (skillTriggerObj == null || (skillTriggerObj.TriggerEnd != ConditionTriggerEnum.SelfReleaseSkill && skillTriggerObj.TriggerEnd != ConditionTriggerEnum.EnemyReleaseSkill || !Array.Exists(skillTriggerObj.IntArray_3rdTriggerEnd, (int element) => element == _skill.id))) return;

                    if (ContainsReleasedSkill(skillTriggerObj, _skill) && (CheckEnd(skillTriggerObj, SelfReleaseSkill, EnemyReleaseSkill, self, hero) == true))
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });
                RemovePendingBuffs(self.EffectBuffManage);
            }
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;
                if (skillTriggerObj == null || (skillTriggerObj.TriggerEnd != ConditionTriggerEnum.SelfReleaseSkill && skillTriggerObj.TriggerEnd != ConditionTriggerEnum.EnemyReleaseSkill || !Array.Exists(skillTriggerObj.IntArray_3rdTriggerEnd, (int element) => element == _skill.id))) return;

                if (ContainsReleasedSkill(skillTriggerObj, _skill) && (CheckEnd(skillTriggerObj, SelfReleaseSkill, EnemyReleaseSkill, box, hero) == true))
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });

            // Removals from the box end pass take effect here, before the box start pass.
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;

                // Box start checks use ContainsReleasedSkill alone for the id test. A null
                // StartSkillTrigger gives false inside it.
                if (ContainsReleasedSkill(skillTriggerObj, _skill) && (CheckStart(skillTriggerObj, SelfReleaseSkill, EnemyReleaseSkill, box, hero) == true))
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }

        /// <summary>
        /// Keyed to the Bisha sets, with the releasing hero as target. Matching does not depend on
        /// which Unique skill was released, only on condition and range.
        /// </summary>
        private void HandleUniqueRelease(AI_Hero source, Skill releasedSkill)
        {
            AI_Hero hero = source;
            List<ArmySquare> list = hero.OwnerBattlefield.m_ArmySquareList;
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;
                if ((self == null) || (self.IsDead == true)) continue;
                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;
                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;
                        // Matches triggers set to either SelfBishaTexing or
                        // SelfBishaShoudongTexing, and their enemy pair.
                        if ((CheckStart(skillTriggerObj, SelfBisha, EnemyBisha, self, hero) == true))
                        {
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfBisha, EnemyBisha, self, hero));
                        }
                    }
                }
                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;
                    if ((CheckStart(skillTriggerObj, SelfBisha, EnemyBisha, self, hero) == true))
                    {
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }
                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;
                    if (CheckEnd(skillTriggerObj, SelfBisha, EnemyBisha, self, hero) == true)
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });
                RemovePendingBuffs(self.EffectBuffManage);
            }
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;
                if (CheckEnd(skillTriggerObj, SelfBisha, EnemyBisha, box, hero) == true)
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;
                if (CheckStart(skillTriggerObj, SelfBisha, EnemyBisha, box, hero) == true)
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }

        /// <summary>
        /// Keyed to the Shoudong sets, which include the combined BishaShoudongTexing value, with
        /// the releasing hero as target.
        /// </summary>
        private void HandleShoudongRelease(AI_Hero source, Skill releasedSkill)
        {
            AI_Hero hero = source;
            List<ArmySquare> list1 = hero.OwnerBattlefield.m_ArmySquareList;
            int num = list1.Count;
            for (int j = 0; j < num; j++)
            {
                ArmySquare info = list1[j];
                AI_Hero self = info.Hero;
                if ((self == null) || (self.IsDead == true)) continue;
                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;
                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int k = 0; k < length; k++)
                    {
                        Skill skill = texingSkill[k];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;
                        if ((CheckStart(skillTriggerObj, SelfShoudong, EnemyShoudong, self, hero) == true))
                        {
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfShoudong, EnemyShoudong, self, hero));
                        }
                    }
                }
                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {
                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;
                    // A hero's manual skill can be set off by another hero's manual release, or by
                    // its own if the range test accepts it.
                    if ((CheckStart(skillTriggerObj, SelfShoudong, EnemyShoudong, self, hero) == true))
                    {
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }
                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;
                    if (CheckEnd(skillTriggerObj, SelfShoudong, EnemyShoudong, self, hero) == true)
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });
                RemovePendingBuffs(self.EffectBuffManage);
            }
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;
                if (CheckEnd(skillTriggerObj, SelfShoudong, EnemyShoudong, box, hero) == true)
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;
                if (CheckStart(skillTriggerObj, SelfShoudong, EnemyShoudong, box, hero) == true)
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }

        /// <summary>
        /// Runs for a non-manual skill of type Texing. It uses the same two values as the Bisha
        /// sets, so the same triggers react as for a Unique release.
        /// </summary>
        private void HandleTexingRelease(AI_Hero source, Skill releasedSkill)
        {
            AI_Hero hero = source;
            List<ArmySquare> list = hero.OwnerBattlefield.m_ArmySquareList;
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                ArmySquare info = list[i];
                AI_Hero self = info.Hero;
                if ((self == null) || (self.IsDead == true)) continue;
                Skill[] texingSkill = self.TexingSkill;
                int length = texingSkill.Length;
                if (self.ActionsLimit.CanUseSkill)
                {
                    for (int j = 0; j < length; j++)
                    {
                        Skill skill = texingSkill[j];
                        SkillTriggerInfo skillTriggerObj = skill.SkillTrigger;
                        if (CheckStart(skillTriggerObj, SelfTriggerEffect, EnemyTriggerEffect, self, hero) == true)
                        {
                            TriggerSkill(self, skill, CheckStart(skill.AddSkillTrigger, SelfTriggerEffect, EnemyTriggerEffect, self, hero));
                        }
                    }
                }
                if (self.ActionsLimit.CanUseActiveSkill && self.ShoudongSkill != null)
                {

                    Skill shoudongSkill = self.ShoudongSkill;
                    SkillTriggerInfo skillTriggerObj = shoudongSkill.SkillTrigger;
                    if (CheckStart(skillTriggerObj, SelfTriggerEffect, EnemyTriggerEffect, self, hero) == true)
                    {
                        TriggerSkill(self, shoudongSkill, false);
                    }
                }
                self.EffectBuffManage.ForEachConditionalBuff(delegate(BuffEntry buff)
                {
                    SkillTriggerInfo skillTriggerObj = buff.Effect.EndSkillTriggerObj;
                    if (CheckEnd(skillTriggerObj, SelfTriggerEffect, EnemyTriggerEffect, self, hero) == true)
                    {
                        FBuffRemoveList.Add(buff);
                    }
                });
                RemovePendingBuffs(self.EffectBuffManage);
            }
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.EndSkillTrigger;
                if (CheckEnd(skillTriggerObj, SelfTriggerEffect, EnemyTriggerEffect, box, hero) == true)
                {
                    FOwner.SkillBoxManage.RemoveBox(box);
                }
            });
            FOwner.SkillBoxManage.RemovePending(FOwner.TotalLostTime);
            FOwner.SkillBoxManage.ForEachNonCdBox(delegate(InspireBox box)
            {
                SkillTriggerInfo skillTriggerObj = box.BoxInfo.StartSkillTrigger;
                // Box starts use the releasing hero as target, as in every other pass of this
                // handler.
                if (CheckStart(skillTriggerObj, SelfTriggerEffect, EnemyTriggerEffect, box, hero) == true)
                {
                    FOwner.SkillBoxManage.TriggerBox(FOwner.TotalLostTime, box);
                }
            });
        }
        #endregion

    }
}
