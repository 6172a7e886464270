/// <summary>
/// A monster's AI states; each indexes the monster's Actionids (STATE_SHOW: the skill it shows as a
/// warning).
/// </summary>
public enum AIStatus
{
    STATE_SHOW,
}
