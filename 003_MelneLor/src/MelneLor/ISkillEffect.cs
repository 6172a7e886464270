namespace MelneLor
{
	/// <summary>
	/// effectIndex is a short; flag is a byte.
	/// </summary>
	public interface ISkillEffect
	{
		SkillArriveInfo ArriveInfo { get; }

		SkillRangeInfo RangeInfo { get; }

		void DoSkillEffect(float time, TA41 attacker, TA41 target, Skill skill, short effectIndex, bool isPassive, float x, float z, DieEffect dieEffect, byte flag);
	}
}
