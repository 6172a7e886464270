/// <summary>
/// Lesson start conditions, parsed by name from the lesson table.
/// </summary>
public enum ELMACon_Type
{
    None,
    PowerFx,
    MapID,
    CharLv,
    WndShow,
    WndHide,
    GuanQia,
    SelGuanQia,
    Max
}
