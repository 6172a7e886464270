/// <summary>
/// Makes a fight's world actor and puts it on the fight's display record.
/// </summary>
public static class FightWorldActorFactory
{
    public static FightWorldActor Create(AI_Battlefield battlefield, float time)
    {
        FightWorldActor actor = PrivaLix.Create<FightWorldActor>(new FightWorldActor(battlefield.NewDPID));
        actor.FDE76 = time;
        battlefield.DPTimeLine.M46A7(actor);
        return actor;
    }
}
