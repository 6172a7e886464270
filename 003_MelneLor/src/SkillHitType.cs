/// <summary>
/// Hit kinds 0 to 4 in declaration order, with Node first.
/// </summary>
public enum SkillHitType: int
{
	Node,
	Jia,
	JiaBfb,
	Jian,
	JianBfb
}
