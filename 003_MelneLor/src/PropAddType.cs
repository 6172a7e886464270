/// <summary>
/// Stored as a byte: Percent is 0 and AddValue is 1, assigned implicitly.
/// </summary>
public enum PropAddType: byte
{
    Percent,
    AddValue,
}
