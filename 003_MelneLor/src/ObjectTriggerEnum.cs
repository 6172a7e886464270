/// <summary>
/// Whom a Bisha (special move) trigger checks (SkillTriggerInfo.BishaTrigger): no one, a unit on
/// the flank or rear, a chance roll, the hero, or the soldiers.
/// </summary>
public enum ObjectTriggerEnum : int
{
	None = 0,
	Cehou,
	Gailv,
	Hero,
	Soldiers,
}
