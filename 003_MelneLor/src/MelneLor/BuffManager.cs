/*
 * Keeps the buffs applied to one fight unit and applies or reverts their effects as they come and
 * go. Buffs ending on a cooldown, or with no end trigger, sit in timedBuffs; they count down
 * through UpdateTimers until RemoveExpiredBuffs drops them. Buffs with any other end trigger sit
 * in conditionalBuffs and leave only through explicit removal. Every removal found during an
 * iteration is first queued in pendingRemovals and applied by FlushRemovals after the loop,
 * because ForEachBuff indexes the lists by a count taken up front. Adding a buff also enforces
 * immunities and stack limits and handles visuals, the overhead icon and hero interruptions.
 */
using System;
using System.Collections.Generic;

namespace MelneLor
{
    public class BuffManager
    {
        /// <summary>
        /// The unit whose buffs these are; effects apply to it, and fx actors and icons attach to
        /// it and its army square.
        /// </summary>
        private AI_FightUnit owner;

        /// <summary>
        /// Buffs chosen for removal during callbacks or scans; each FlushRemovals empties it.
        /// </summary>
        private List<BuffEntry> pendingRemovals = PrivaLix.Create<List<BuffEntry>>(new List<BuffEntry>());

        /// <summary>
        /// Buffs with a TimeLeft countdown: those ended by a cooldown, plus those with no end
        /// trigger, which start at 999999.
        /// </summary>
        private List<BuffEntry> timedBuffs = PrivaLix.Create<List<BuffEntry>>(new List<BuffEntry>());

        /// <summary>
        /// Buffs whose end trigger is not a cooldown; UpdateTimers and RemoveExpiredBuffs never
        /// touch them.
        /// </summary>
        private List<BuffEntry> conditionalBuffs = PrivaLix.Create<List<BuffEntry>>(new List<BuffEntry>());

        public BuffManager(AI_FightUnit buffOwner)
        {
            this.owner = buffOwner;
        }

        /// <summary>
        /// Maps each of six control states to its immunity, e.g. Yun to Mianyi_Yun; any other state
        /// gives None.
        /// </summary>
        private SkillEffectBOOLST GetImmunityState(SkillEffectBOOLST state)
        {
            switch (state)
            {
                case SkillEffectBOOLST.Fengji:
                    return SkillEffectBOOLST.Mianyi_Fengji;

                case SkillEffectBOOLST.Dingshen:
                    return SkillEffectBOOLST.Mianyi_Dingshen;

                case SkillEffectBOOLST.Yun:
                    return SkillEffectBOOLST.Mianyi_Yun;

                case SkillEffectBOOLST.Zhongdu:
                    return SkillEffectBOOLST.Mianyi_Zhongdu;

                case SkillEffectBOOLST.Bianxing:
                    return SkillEffectBOOLST.Mianyi_Bianxing;

                case SkillEffectBOOLST.Jiaoxie:
                    return SkillEffectBOOLST.Mianyi_Jiaoxie;
                default:
                    return SkillEffectBOOLST.None;
            }
        }

        /// <summary>
        /// Inverse of GetImmunityState, e.g. Mianyi_Zhongdu gives Zhongdu; states that are not
        /// immunities give None.
        /// </summary>
        private SkillEffectBOOLST GetStateOfImmunity(SkillEffectBOOLST state)
        {
            switch (state)
            {
                case SkillEffectBOOLST.Mianyi_Fengji:
                    return SkillEffectBOOLST.Fengji;

                case SkillEffectBOOLST.Mianyi_Dingshen:
                    return SkillEffectBOOLST.Dingshen;

                case SkillEffectBOOLST.Mianyi_Yun:
                    return SkillEffectBOOLST.Yun;

                case SkillEffectBOOLST.Mianyi_Zhongdu:
                    return SkillEffectBOOLST.Zhongdu;

                case SkillEffectBOOLST.Mianyi_Bianxing:
                    return SkillEffectBOOLST.Bianxing;

                case SkillEffectBOOLST.Mianyi_Jiaoxie:
                    return SkillEffectBOOLST.Jiaoxie;
                default:
                    return SkillEffectBOOLST.None;
            }
        }

        /// <summary>
        /// Adds one buff of effectInfo from caster unless immunity or the stack limit blocks it.
        /// The rejection checks come first, so a refused buff leaves no trace. Insertion and effect
        /// application follow, then purges of the buffs the new one cancels.
        /// </summary>
        public void AddBuff(float time, AI_FightUnit caster, Skill skillInfo, SkillEffect effectInfo, short level)
        {
            AI_FightUnit attacker = caster;
            SkillEffect effect = effectInfo;
            Skill skill = skillInfo;
            // The buff is rejected if the unit already holds the matching immunity or Mianyi_All.
            // Example: a Yun effect on a unit with a Mianyi_Yun buff returns here. States with no
            // mapped immunity skip this check entirely, Mianyi_All included.
            SkillEffectBOOLST sts = this.GetImmunityState(effect.Zhuangtai);
            if (sts != SkillEffectBOOLST.None && this.HasAnyState(new SkillEffectBOOLST[] { sts, SkillEffectBOOLST.Mianyi_All }))
            {
                return;
            }

            // A non-stacking effect first removes every buff of the same DiejiaType, whatever its
            // caster or skill.
            if (!effect.IsDiejia)
            {
                short diejiaType = effect.DiejiaType;
                this.ForEachBuff(delegate (BuffEntry currbuff)
                {
                    if (currbuff.Effect.DiejiaType == diejiaType)
                    {
                        this.pendingRemovals.Add(currbuff);
                    }
                });
                this.FlushRemovals(time);
            }

            int count = 0;
            // Counts only buffs from the same caster and skill with the same DiejiaType. Example:
            // with DiejiaFloor 3 and two such buffs present, a third is added and a fourth attempt
            // returns. A DiejiaFloor of 0 or less always returns.
            this.ForEachBuff(delegate (BuffEntry currbuff)
            {
                // The (object) casts force a reference comparison and bypass any overloaded == on
                // the unit type.
                if ((object)currbuff.Caster == (object)attacker && currbuff.Effect.DiejiaType == effect.DiejiaType && skill.id == currbuff.Skill.id)
                {
                    count++;
                }
            });
            if (count >= effect.DiejiaFloor)
                return;

            BuffEntry buff = PrivaLix.Create<BuffEntry>(new BuffEntry());
            buff.Skill = skill;
            buff.Effect = effect;
            buff.Level = level;
            buff.Caster = attacker;
            SkillTriggerInfo endSkillTriggerObj = buff.Effect.EndSkillTriggerObj;
            // With no end trigger, TimeLeft starts at 999999, so the buff expires only after that
            // much accumulated deltaTime. A CD trigger takes the value for the level. Any other
            // trigger leaves TimeLeft unset here and puts the buff in the conditional list.
            if (endSkillTriggerObj == null)
            {
                buff.TimeLeft = 999999f;
                this.timedBuffs.Add(buff);
            }
            else if (endSkillTriggerObj.TriggerEnd == ConditionTriggerEnum.CD)
            {
                buff.TimeLeft = endSkillTriggerObj.Float3rdTriggerEnd_Lv(level);
                this.timedBuffs.Add(buff);
            }
            else
            {
                this.conditionalBuffs.Add(buff);
            }
            // Applies the effect with true; RemoveBuff later reverts it with the same arguments
            // and false.
            SkillLogic.ApplyInstantEffect(attacker, this.owner, buff.Skill, buff.Effect, buff.Level, true, DieEffect.Putong, 0);
            if (buff.Effect.ShengcunAudioFxObj != null)
            {
                // The actor is created at the origin and then mounted on the owner; RemoveBuff
                // schedules its destroy.
                buff.FxActor = DrawActorFactory.CreateEffect(this.owner.OwnerBattlefield, buff.Effect.ShengcunAudioFxObj.ID, 0f, false, 0f, 0f, 0f, 1f, 0f, time);
                buff.FxActor.AddActiveInstance(time);
                this.owner.MountActor(time, buff.FxActor);
                short avatarStyle1 = buff.Effect.ShengcunAudioFxObj.AvatarStyle1;
              
                // The avatar style changes only for heroes with a positive style; RemoveBuff
                // resets it to 0 under the same actor key.
                if (avatarStyle1 > 0)
                {
                    AI_Hero hero = AI_Hero.As(this.owner);
                    if (hero != null)
                    {
                        hero.AddKey_AvatarStyleChange(time, buff.FxActor.ActorID, avatarStyle1, 9999f);
                    }
                }
            }
            if (!string.IsNullOrEmpty(buff.Effect.Icon))
            {
                // A fresh ID keys the icon; HideBuffIcon later overwrites that slot with -1
                // values.
                buff.IconID = this.owner.OwnerBattlefield.NewDPID;
                this.owner.OwnerArmySquare.OverheadPanel.AddBuffIcon(time, buff.IconID, buff.Skill.id, buff.Effect.EffectID, buff.Caster != null ? buff.Caster.Flag : ArmyFlag.None);
            }
            // The new buff's own state decides what it purges. Mianyi_All removes buffs of all six
            // control states, while a single immunity removes only its matching state. Example:
            // adding Mianyi_Zhongdu removes existing Zhongdu buffs and reverts their effects.
            if (effect.Zhuangtai == SkillEffectBOOLST.Mianyi_All)
            {
                this.RemoveBuffsWithStates(time, SkillEffectBOOLST.Fengji, SkillEffectBOOLST.Dingshen, SkillEffectBOOLST.Yun, SkillEffectBOOLST.Zhongdu, SkillEffectBOOLST.Bianxing, SkillEffectBOOLST.Jiaoxie);
            }
            else
            {
                SkillEffectBOOLST immuneState = this.GetStateOfImmunity(effect.Zhuangtai);
                if (immuneState != SkillEffectBOOLST.None)
                {
                    this.RemoveBuffsWithState(immuneState, time);
                }
            }
            // Invincibility removes enemy-range buffs from casters for which the ActionsLimit check
            // fails.
            if (effect.Zhuangtai == SkillEffectBOOLST.ArmyWudi || effect.Zhuangtai == SkillEffectBOOLST.HeroWudi)
            {
                this.ForEachBuff(delegate (BuffEntry currbuff)
                {
                    if (currbuff.Effect.SkillRange.SelfOrEnemy == SelfOrEnemyEnum.Enemy && !this.owner.ActionsLimit.CanTarget(currbuff.Caster))
                    {
                        this.pendingRemovals.Add(currbuff);
                    }
                });
                this.FlushRemovals(time);
            }
            // InterruptShoudong runs for heroes only. Dingshen and Zhongdu are control states but
            // do not trigger it.
            if (this.owner.UnitType == UnitType.Hero)
            {
                switch (effect.Zhuangtai)
                {
                    case SkillEffectBOOLST.Fengji:
                    case SkillEffectBOOLST.Yun:
                    case SkillEffectBOOLST.Bianxing:
                    case SkillEffectBOOLST.Jiaoxie:
                    case SkillEffectBOOLST.DaduanShoudong:
                        (this.owner as AI_Hero).InterruptShoudong(time);
                        break;
                }
            }
            // Only Yun is reported through OwnerBattlefield.Event, and only for heroes.
            if (effect.Zhuangtai == SkillEffectBOOLST.Yun && this.owner.UnitType == UnitType.Hero)
            {
                this.owner.OwnerBattlefield.Event.Yun(this.owner as AI_Hero);
            }
        }

        /// <summary>
        /// Visits timedBuffs, then conditionalBuffs, each up to the count read before its loop.
        /// Removing entries inside action would shift the indexes and can run past the end, so
        /// callbacks queue into pendingRemovals instead.
        /// </summary>
        public void ForEachBuff(Action<BuffEntry> action)
        {
            if (this.timedBuffs.Count > 0)
            {
                int num = this.timedBuffs.Count;
                for (int i = 0; i < num; i++)
                {
                    action(this.timedBuffs[i]);
                }
            }
            if (this.conditionalBuffs.Count > 0)
            {
                int num = this.conditionalBuffs.Count;
                for (int i = 0; i < num; i++)
                {
                    action(this.conditionalBuffs[i]);
                }
            }
        }

        /// <summary>
        /// Queues each buff whose state is in states at most once, thanks to the break, then
        /// flushes.
        /// </summary>
        private void RemoveBuffsWithStates(float time, params SkillEffectBOOLST[] states)
        {
            SkillEffectBOOLST[] sts = states;
            int stcount = sts.Length;
            this.ForEachBuff(delegate (BuffEntry curr)
            {
                for (int i = 0; i < stcount; i++)
                {
                    if (curr.Effect.Zhuangtai == sts[i])
                    {
                        this.pendingRemovals.Add(curr);
                        break;
                    }
                }
            });
            this.FlushRemovals(time);
        }

        private void RemoveBuffsWithState(SkillEffectBOOLST state, float time)
        {
            SkillEffectBOOLST sts = state;
            this.ForEachBuff(delegate (BuffEntry curr)
            {
                if (curr.Effect.Zhuangtai == sts)
                {
                    this.pendingRemovals.Add(curr);
                }
            });
            this.FlushRemovals(time);
        }

        /// <summary>
        /// Only timed buffs count down here; dropping them is left to RemoveExpiredBuffs. Example:
        /// TimeLeft 2 with deltaTime 0.5 reaches 0 after four calls, and the next
        /// RemoveExpiredBuffs removes it.
        /// </summary>
        public void UpdateTimers(float deltaTime)
        {
            int num = this.timedBuffs.Count;
            for (int i = 0; i < num; i++)
            {
                this.timedBuffs[i].TimeLeft -= deltaTime;
            }
        }

        public void RemoveExpiredBuffs()
        {
            int num = this.timedBuffs.Count;
            for (int i = 0; i < num; i++)
            {
                BuffEntry buff = this.timedBuffs[i];
                if (buff.TimeLeft <= 0f)
                {
                    this.pendingRemovals.Add(buff);
                }
            }
            // Uses the battlefield's TotalLostTime as the time for fx destruction and the avatar
            // reset.
            this.FlushRemovals(this.owner.OwnerBattlefield.TotalLostTime);
        }

        /// <summary>
        /// The count is read once. RemoveBuff never touches pendingRemovals, so the list stays
        /// stable during the loop and is cleared only afterwards.
        /// </summary>
        private void FlushRemovals(float time)
        {
            int num = this.pendingRemovals.Count;
            if (num > 0)
            {
                for (int i = 0; i < num; i++)
                {
                    this.RemoveBuff(this.pendingRemovals[i], time);
                }
                this.pendingRemovals.Clear();
            }
        }

        public void RemoveBuff(BuffEntry buff, float time)
        {
            // Tries both lists, so the caller need not know which one holds the buff; a missing
            // entry changes nothing.
            this.conditionalBuffs.Remove(buff);
            this.timedBuffs.Remove(buff);
            // Reverts what AddBuff applied, passing false where AddBuff passed true.
            SkillLogic.ApplyInstantEffect(buff.Caster, this.owner, buff.Skill, buff.Effect, buff.Level, false, DieEffect.Putong, 0);
            if (buff.FxActor != null)
            {
                // The destroy is scheduled for time rather than done at once.
                this.owner.OwnerBattlefield.WorldActor.AddDestroyInstance(time, buff.FxActor.ActorID);
                short avatarStyle1 = buff.Effect.ShengcunAudioFxObj.AvatarStyle1;
                if (avatarStyle1 > 0)
                {
                    AI_Hero hero = AI_Hero.As(this.owner);
                    if (hero != null)
                    {
                        hero.AddKey_AvatarStyleChange(time, buff.FxActor.ActorID, 0, 9999f);
                    }
                }
            }
            this.HideBuffIcon(buff);
        }

        public void HideBuffIcon(BuffEntry buff)
        {
            // Sends -1 skill and effect IDs to clear the slot, then sets IconID to -1 so a
            // repeated call does nothing.
            if (buff.IconID >= 0)
            {
                this.owner.OwnerArmySquare.OverheadPanel.AddBuffIcon(this.owner.OwnerBattlefield.TotalLostTime, buff.IconID, -1, -1, ArmyFlag.None);
                buff.IconID = -1;
            }
        }

        public bool HasState(SkillEffectBOOLST state)
        {
            if (this.timedBuffs.Count > 0)
            {
                int num = this.timedBuffs.Count;
                for (int i = 0; i < num; i++)
                {
                    if (this.timedBuffs[i].Effect.Zhuangtai == state)
                    {
                        return true;
                    }
                }
            }
            if (this.conditionalBuffs.Count > 0)
            {
                int num = this.conditionalBuffs.Count;
                for (int i = 0; i < num; i++)
                {
                    if (this.conditionalBuffs[i].Effect.Zhuangtai == state)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True if any buff carries one of the six states that IsControlState lists; DaduanShoudong
        /// does not count.
        /// </summary>
        public bool HasControlState()
        {
            if (this.timedBuffs.Count > 0)
            {
                int num = this.timedBuffs.Count;
                for (int i = 0; i < num; i++)
                {
                    if (this.IsControlState(this.timedBuffs[i].Effect.Zhuangtai))
                    {
                        return true;
                    }
                }
            }
            if (this.conditionalBuffs.Count > 0)
            {
                int num = this.conditionalBuffs.Count;
                for (int i = 0; i < num; i++)
                {
                    if (this.IsControlState(this.conditionalBuffs[i].Effect.Zhuangtai))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool IsControlState(SkillEffectBOOLST state)
        {
            switch (state)
            {
                case SkillEffectBOOLST.Fengji:
                case SkillEffectBOOLST.Dingshen:
                case SkillEffectBOOLST.Yun:
                case SkillEffectBOOLST.Zhongdu:
                case SkillEffectBOOLST.Bianxing:
                case SkillEffectBOOLST.Jiaoxie:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Appends matches to result without clearing it; timed buffs come before conditional ones.
        /// </summary>
        public void CollectBuffsWithState(SkillEffectBOOLST state, List<BuffEntry> result)
        {
            if (this.timedBuffs.Count > 0)
            {
                int num = this.timedBuffs.Count;
                for (int i = 0; i < num; i++)
                {
                    if (this.timedBuffs[i].Effect.Zhuangtai == state)
                    {
                        result.Add(this.timedBuffs[i]);
                    }
                }
            }
            if (this.conditionalBuffs.Count > 0)
            {
                int num = this.conditionalBuffs.Count;
                for (int i = 0; i < num; i++)
                {
                    if (this.conditionalBuffs[i].Effect.Zhuangtai == state)
                    {
                        result.Add(this.conditionalBuffs[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true at the first buff matching any listed state; an empty states array gives
        /// false.
        /// </summary>
        public bool HasAnyState(params SkillEffectBOOLST[] states)
        {
            int num = states.Length;
            if (this.timedBuffs.Count > 0)
            {
                int num2 = this.timedBuffs.Count;
                for (int i = 0; i < num2; i++)
                {
                    SkillEffectBOOLST zhuangtai = this.timedBuffs[i].Effect.Zhuangtai;
                    for (int j = 0; j < num; j++)
                    {
                        if (zhuangtai == states[j])
                        {
                            return true;
                        }
                    }
                }
            }
            if (this.conditionalBuffs.Count > 0)
            {
                int num2 = this.conditionalBuffs.Count;
                for (int i = 0; i < num2; i++)
                {
                    SkillEffectBOOLST zhuangtai2 = this.conditionalBuffs[i].Effect.Zhuangtai;
                    for (int j = 0; j < num; j++)
                    {
                        if (zhuangtai2 == states[j])
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Queues every buff from both lists and flushes, so each effect is reverted and its fx and
        /// icon are cleared at time.
        /// </summary>
        public void RemoveAllBuffs(float time)
        {
            int num = this.timedBuffs.Count;
            for (int i = 0; i < num; i++)
            {
                this.pendingRemovals.Add(this.timedBuffs[i]);
            }
            num = this.conditionalBuffs.Count;
            for (int i = 0; i < num; i++)
            {
                this.pendingRemovals.Add(this.conditionalBuffs[i]);
            }
            this.FlushRemovals(time);
        }

        /// <summary>
        /// Visits conditional buffs only, with the count read up front as in ForEachBuff.
        /// </summary>
        public void ForEachConditionalBuff(Action<BuffEntry> action)
        {
            int num = this.conditionalBuffs.Count;
            for (int i = 0; i < num; i++)
            {
                action(this.conditionalBuffs[i]);
            }
        }
    }
}
