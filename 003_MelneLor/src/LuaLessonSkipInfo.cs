/// <summary>
/// Holds one skip flag; Single creates one shared instance on first access, without locking.
/// </summary>
public class LuaLessonSkipInfo
{
    public bool IsSkip;

    private static LuaLessonSkipInfo m_inst;
    public static LuaLessonSkipInfo Single
    {
        get
        {
            if (m_inst == null)
            {
                m_inst = new LuaLessonSkipInfo();
            }
            return m_inst;
        }
    }
}
