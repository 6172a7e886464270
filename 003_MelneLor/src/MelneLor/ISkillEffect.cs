/*
 * Skill effect that exposes arrival and range info and is applied by DoSkillEffect with the
 * attacker, target, skill, x, z and a flag byte.
 */
namespace MelneLor
{
	public interface ISkillEffect
	{
		SkillArriveInfo ArriveInfo { get; }

		SkillRangeInfo RangeInfo { get; }

		void DoSkillEffect(float time, AI_FightUnit attacker, AI_FightUnit target, Skill skill, short effectIndex, bool isPassive, float x, float z, DieEffect dieEffect, byte flag);
	}
}
