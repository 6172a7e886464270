/*
 * Holds one unit that a skill effect applies to, with the effect, index, directness flag and
 * damage factor.
 */
using System;
namespace MelneLor
{
	public class EffectTarget
	{
		public FightGrid Grid;
		public AI_FightUnit Target;
		public SkillEffect Effect;
		public byte Index;
		public bool IsDirect;
		public byte Factor;
	}
}
