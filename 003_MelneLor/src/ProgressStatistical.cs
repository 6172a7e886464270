/// <summary>
/// The loading progress of a fight or stage start, made of missions: NewMission(upTo) starts the
/// next stretch, from where the last one ended up to upTo (0..1), and SetMissionPogress(p) places
/// the total p (0..1) of the way through it; every change is reported.
/// </summary>
public class ProgressStatistical
{
    public delegate void PogressChangedHandler(float pogress);
    public event PogressChangedHandler OnPogressChanged;

    float m_MissionStart;
    float m_MissionEnd;

    public void NewMission(float upTo)
    {
        m_MissionStart = m_MissionEnd;
        m_MissionEnd = upTo;
    }

    public void SetMissionPogress(float p)
    {
        float pogress = m_MissionStart + (m_MissionEnd - m_MissionStart) * p;
        if (OnPogressChanged != null) OnPogressChanged(pogress);
    }
}
