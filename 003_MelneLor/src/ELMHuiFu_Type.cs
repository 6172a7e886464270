/// <summary>
/// How a lesson is resumed, parsed by name from the lesson table.
/// </summary>
public enum ELMHuiFu_Type
{
    None,
    MaxGK,
    GKPass
}
