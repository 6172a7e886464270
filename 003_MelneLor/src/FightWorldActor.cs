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

    public float M445D(float time, int actorID) { return AddDestroyInstance(time, actorID); }

    public float M7500(float time, int actorID) { return AddDisableInstance(time, actorID); }

    public float MB95E(float time, int actorID, float x, float y, float z) { return AddEnableInstance(time, actorID, x, y, z); }

    public float M5DD0(float time, FightNpcEvent npcEvent) { return AddNpcEventStart(time, npcEvent); }

    public float ME935(float time, short killSB, float addTime) { return AddAddFightTime(time, killSB, addTime); }

    public float M16AB(float time, int num) { return AddKillSBCountChange(time, num); }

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
