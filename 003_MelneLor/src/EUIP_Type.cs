/// <summary>
/// How UISysScaleFixed places its object.
/// </summary>
public enum EUIP_Type
{
    EUIP_Zero,
    EUIP_Target
}
