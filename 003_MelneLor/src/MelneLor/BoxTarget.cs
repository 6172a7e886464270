/*
 * Holds one unit that a skill box applies to, with the box data and the unit's target index.
 */
using System;
namespace MelneLor
{
	public class BoxTarget
	{
		public FightGrid Grid;
		public SkillBoxInfo BoxInfo;
		public AI_FightUnit Target;
		public byte Index;
	}
}
