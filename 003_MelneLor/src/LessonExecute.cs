/// <summary>
/// Lesson execution steps, from LE_None (0) to LE_Loop (3).
/// </summary>
public enum LessonExecute : int
{
	LE_None = 0,
	LE_Next = 1,
	LE_OtherSub = 2,
	LE_Loop = 3,
}
