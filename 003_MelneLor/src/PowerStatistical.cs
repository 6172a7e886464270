using MelneLor;

/// <summary>
/// The fight's energy bookkeeping under the name AI_Battlefield uses; PowerManager fills the heroes'
/// gauges from kills, skills, streaks and lost HP.
/// </summary>
public class PowerStatistical : PowerManager
{
    public PowerStatistical(AI_Battlefield battlefield) : base(battlefield)
    {
    }
}
