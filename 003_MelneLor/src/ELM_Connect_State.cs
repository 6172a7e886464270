/// <summary>
/// Lesson progress link with the server.
/// </summary>
public enum ELM_Connect_State
{
    None,
    LoginGet,
    Stop_AllLesson
}
