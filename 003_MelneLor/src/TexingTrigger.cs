using MelneLor;

/// <summary>
/// The fight's skill triggers under the name AI_Battlefield uses; T2A81 listens to the fight's
/// events and sets off the trait, manual and box skills whose conditions are met.
/// </summary>
public class TexingTrigger : T2A81
{
    public TexingTrigger(AI_Battlefield battlefield) : base(battlefield)
    {
    }
}
