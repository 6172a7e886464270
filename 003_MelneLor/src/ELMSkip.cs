/// <summary>
/// Result of a lesson skip check.
/// </summary>
public enum ELMSkip
{
    ELMS_OK,
    ELMS_Failed,
    ELMS_SkipBig,
    ELMS_SkipSub
}
