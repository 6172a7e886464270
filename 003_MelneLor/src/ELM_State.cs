/// <summary>
/// A lesson step's state.
/// </summary>
public enum ELM_State
{
    ELMS_None,
    ELMS_Pre,
    ELMS_Begin,
    ELMS_During,
    ELMS_Finish
}
