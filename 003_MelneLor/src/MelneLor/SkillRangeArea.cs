/*
 * Describes one grid shape a skill covers, and the effect or box that claimed it.
 */
namespace MelneLor
{
	public class SkillRangeArea
	{
		public short Length;
		public short Width;
		public RangeShape Shape;
		public FightGrid Origin;
		public AIDirection Direction;
		public SkillBoxInfo BoxInfo;
		public SkillEffect Effect;
		public Skill SourceSkill;
	}
}
