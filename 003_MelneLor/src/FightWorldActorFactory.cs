/// <summary>
/// Makes a fight's world actor; it goes on the fight's display record at this time (T22AC4B).
/// </summary>
public static class FightWorldActorFactory
{
    public static FightWorldActor Create(AI_Battlefield battlefield, float time)
    {
        return MelneLor.T22AC4B.M2551(battlefield, time);
    }
}
