/// <summary>
/// Holds finish and loop flags; Single creates one shared instance on first access, without
/// locking.
/// </summary>
public class LuaLessonFinishInfo
{
    public bool IsFinish;
    public bool IsLoop;

    private static LuaLessonFinishInfo m_inst;
    public static LuaLessonFinishInfo Single
    {
        get
        {
            if (m_inst == null)
            {
                m_inst = new LuaLessonFinishInfo();
            }
            return m_inst;
        }
    }
}
