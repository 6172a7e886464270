/// <summary>
/// Lesson trigger kinds LessonInfo checks by number: an OtherTrigger step loops EventTrigger2 times.
/// </summary>
public enum ELMTri_Type
{
    OtherTrigger = 16
}
