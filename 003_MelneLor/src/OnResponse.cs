/// <summary>
/// Callback that receives a response command as a QK_JsonValue_Map.
/// </summary>
public delegate void OnResponse(QK_JsonValue_Map cmd);
