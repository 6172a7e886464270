/// <summary>
/// How far a lesson skip reaches: none, the big lesson, its sub-step, or the big lesson's first sub-step.
/// </summary>
public enum ELMSkip_Lvl
{
    None,
    BigID,
    SubID,
    StartBigSubID
}
