/// <summary>
/// What a skill box is bound to: a hero or a grid.
/// </summary>
public enum BoxDanweiEnum
{
    Hero,
    Grid,
}
