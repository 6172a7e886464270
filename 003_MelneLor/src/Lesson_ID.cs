/*
 * Lesson whose Type always reports LESSON_TuiGuan; running comes from Lesson.
 */
using UnityEngine;

public class Lesson_ID : Lesson
{
    public override LessonType Type
    {
        get
        {
            return LessonType.LESSON_TuiGuan;
        }
    }
}
