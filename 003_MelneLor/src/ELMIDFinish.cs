/// <summary>
/// What finishes a lesson id, parsed by name from the lesson table.
/// </summary>
public enum ELMIDFinish
{
    None,
    GKPass
}
