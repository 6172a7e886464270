using MelneLor;

/// <summary>
/// Fight counters under the names AI_Battlefield uses; T569605 keeps the counts.
/// </summary>
public class FightStatistical : T569605
{
    public FightStatistical(AI_Battlefield field) : base(field)
    {
    }

    /// <summary>
    /// Soldiers the left side (attacker) has killed: the defender's dead.
    /// </summary>
    public int LeftKillSBNum { get { return P109A; } }

    /// <summary>
    /// Soldiers the right side (defender) has killed: the attacker's dead.
    /// </summary>
    public int RightKillSBNum { get { return P103A; } }

    /// <summary>
    /// NPC events deployed so far.
    /// </summary>
    public int CurrNpcEvent { get { return F2346503; } }

    public int MaxNpcEvent
    {
        get { return F2336503; }
        set { F2336503 = value; }
    }

    public void ResetForNewWave() { M121D87B(); }
}
