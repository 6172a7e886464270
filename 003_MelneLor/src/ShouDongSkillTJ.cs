/// <summary>
/// NONE is -1, and TJ1, TJ2 and TS are 1 to 3, so the value 0 is unnamed.
/// </summary>
public enum ShouDongSkillTJ: int
{
	NONE = -1,
	TJ1 = 1,
	TJ2 = 2,
	TS = 3
}
