/// <summary>
/// Load types with implicit values: None is 0 and Hero is 1.
/// </summary>
public enum ModelLoadType: int
{
    None,
    Hero
}
