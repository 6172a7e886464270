/// <summary>
/// Lesson types; only one value, LESSON_TuiGuan = 0, is declared.
/// </summary>
public enum LessonType : int
{			
    LESSON_TuiGuan = 0,
}
