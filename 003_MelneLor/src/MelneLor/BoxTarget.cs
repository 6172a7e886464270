using System;
namespace MelneLor
{
	/// <summary>
	/// One unit a skill box object lands on, with its index.
	/// </summary>
	public class BoxTarget
	{
		public T1047A14 Grid;
		public SkillBoxInfo BoxInfo;
		public TA41 Target;
		public byte Index;
	}
}
