using MelneLor;

/// <summary>
/// The fight's sound players under the name AI_Battlefield uses; T2292 keeps them.
/// </summary>
public class AudioPool : T2292
{
    public void Reset() { M98C9(); }
}
