/*
 * Applies its stored effect at once to one target through SkillLogic.ApplyEffect, then plays the
 * hit audio-fx mounted on that target.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace MelneLor
{
	public class DirectSkillEffect : ISkillEffect
	{
		private SkillEffect skillEffect;

		public SkillArriveInfo ArriveInfo
		{
			get
			{
				return this.skillEffect.SkillArriveObj;
			}
		}

		public SkillRangeInfo RangeInfo
		{
			get
			{
				return this.skillEffect.SkillRange;
			}
		}

		public DirectSkillEffect(SkillEffect skillEffect)
		{
			this.skillEffect = skillEffect;
		}

		public SkillEffect GetSkillEffect()
		{
			return this.skillEffect;
		}

		/// <summary>
		/// Track classes call this through ISkillEffect when a hit lands; ArriveInfo and RangeInfo
		/// come straight from the wrapped effect.
		/// </summary>
		public void DoSkillEffect(float time, AI_FightUnit caster, AI_FightUnit target, Skill skill, short level, bool isPassHit, float dirX, float dirY, DieEffect dieEffect, byte flag)
		{
			SkillLogic.ApplyEffect(caster, target, skill, this.skillEffect, level, dieEffect, flag, isPassHit);
			// The direction is negated, so the hit fx faces opposite to the passed travel
			// direction.
			AudioFxHelper.CreateMounted(time, this.skillEffect.BeijiAudioFxObj, target, -dirX, -dirY, true);
			AI_Hero ai_Hero = AI_Hero.As(caster);
			// A non-general skill that kills the caster's Enemy target disables the hero's
			// retaliation.
			if (ai_Hero != null && skill.SkillType != SkillType.General && target == caster.Enemy && target.IsDead)
			{
				ai_Hero.DisableRetaliate();
			}
		}
	}
}
