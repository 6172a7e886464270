using System;
namespace MelneLor
{
	/// <summary>
	/// One unit an effect hits, with index, direct flag and factor.
	/// </summary>
	public class EffectTarget
	{
		public T1047A14 Grid;
		public TA41 Target;
		public SkillEffect Effect;
		public byte Index;
		public bool IsDirect;
		public byte Factor;
	}
}
