/// <summary>
/// Self is 1 and Enemy is 2; the default value 0 names neither.
/// </summary>
public enum SelfOrEnemyEnum : int
{
	Self = 1,
	Enemy = 2,
}
