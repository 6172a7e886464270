/// <summary>
/// How a unit leaves the field when it dies: falls, runs away, or is blown up.
/// </summary>
public enum DieEffect
{
    Putong,
    Taopao,
    Baozha,
}
