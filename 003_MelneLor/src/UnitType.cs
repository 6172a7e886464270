/// <summary>
/// Unit kinds: Hero 0, Soldiers 1, Square 2 and SkillBox 3.
/// </summary>
public enum UnitType: int
{
	Hero,
	Soldiers,
	Square,
	SkillBox
}
