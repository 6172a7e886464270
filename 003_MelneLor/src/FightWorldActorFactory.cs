/// <summary>
/// Makes a fight's world actor; it goes on the fight's display record at this time (DrawActorFactory).
/// </summary>
public static class FightWorldActorFactory
{
    public static FightWorldActor Create(AI_Battlefield battlefield, float time)
    {
        return MelneLor.DrawActorFactory.CreateWorldActor(battlefield, time);
    }
}
