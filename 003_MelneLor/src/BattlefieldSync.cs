/// <summary>
/// Step counter of a fight: each simulated step is counted, with the battlefield time it reached,
/// so two sides running the same fight can compare where they are.
/// </summary>
public class BattlefieldSync
{
    int m_Steps;
    float m_LastTime;

    public void Reset()
    {
        m_Steps = 0;
        m_LastTime = 0;
    }

    public void SyncData(AI_Battlefield battlefield)
    {
        m_Steps++;
        m_LastTime = battlefield.TotalLostTime;
    }
}
