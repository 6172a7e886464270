/// <summary>
/// Data record: an ELMACon_Type plus two free-form strings, desc2 and desc3.
/// </summary>
public class LM_AddCondition
{
    public ELMACon_Type type;
    public string desc2;
    public string desc3;
}
