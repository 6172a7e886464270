/*
 * Holds one lesson finish entry as an id, finish type and text, plus one static int-keyed
 * dictionary of entries.
 */
using System.Collections.Generic;

public class LessonFinish
{
    public int ID;
    public ELMIDFinish finishType;
    public string finishDesc;

    public LessonFinish(int id, ELMIDFinish type, string desc)
    {
        ID = id;
        finishType = type;
        finishDesc = desc;
    }

    /// <summary>
    /// Shared across all code through the static field.
    /// </summary>
    public static Dictionary<int, LessonFinish> dict = MemoryManage.Create<Dictionary<int, LessonFinish>>(new Dictionary<int, LessonFinish>());
}
