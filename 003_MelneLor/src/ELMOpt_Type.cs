/// <summary>
/// Lesson step operations LessonInfo checks by number: 4 drags a hero card (DragWJKaZu).
/// </summary>
public enum ELMOpt_Type
{
    DragWJKaZu = 4
}
