using MelneLor;

/// <summary>
/// The fight's own actor on the display record (the battlefield as a whole): the simulation puts on
/// it what belongs to no one unit: actors ending, the countdown, streaks, kills, NPC events and the
/// fight's end.
/// </summary>
public class FightWorldActor : DrawBattlefield
{
    public FightWorldActor(int actorID) : base(actorID)
    {
    }

    /// <summary>
    /// Shows the time left; red once it is short.
    /// </summary>
    public float RefreshTimer(float time, float timeLeft, bool isRed, int currStage, int totalStage)
    {
        return AddShowFightCountDown(time, timeLeft, isRed, currStage, totalStage);
    }

    public float InitTimer(float time) { return AddStageStart(time); }

    public float SetLianZhan(float time, int count) { return AddLianzhanChange(time, count); }

    /// <summary>
    /// The fight's AI is over: the display leaves manual mode's time scale.
    /// </summary>
    public float SetShoudongTimeScale(float time) { return AddFightAIEnd(time); }

    public float DoFightOver(float time, FightResult result) { return AddFightEnd(time, result); }
}
