using System;
using System.Collections.Generic;

namespace MelneLor
{
    /// <summary>
    /// A unit's buffs: BuffManager holds them, and each method here hands on to it.
    /// </summary>
    public class EffectBuffManager : BuffManager
    {
        public EffectBuffManager(AI_FightUnit owner) : base(owner)
        {
        }

        public void M73246F(float time, AI_FightUnit caster, Skill skill, SkillEffect effect, short level) { AddBuff(time, caster, skill, effect, level); }

        public bool MB034(SkillEffectBOOLST state) { return HasState(state); }

        public bool M86B0B6(params SkillEffectBOOLST[] states) { return HasAnyState(states); }

        public bool MAFD4() { return HasControlState(); }

        public void MB01C(SkillEffectBOOLST state, List<BuffEntry> result) { CollectBuffsWithState(state, result); }

        public void M742517(Action<BuffEntry> action) { ForEachBuff(action); }

        public void M88B0FA(Action<BuffEntry> action) { ForEachConditionalBuff(action); }

        public void MB056(float deltaTime) { UpdateTimers(deltaTime); }

        public void MB0FA() { RemoveExpiredBuffs(); }

        public void M87B056(float time) { RemoveAllBuffs(time); }

        public void MAFF4(BuffEntry buff, float time) { RemoveBuff(buff, time); }
    }
}
