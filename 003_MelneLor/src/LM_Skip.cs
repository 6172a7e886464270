/// <summary>
/// Skip record: an ELMSkip_Type plus description and id strings, all set by the constructor and
/// publicly writable.
/// </summary>
public class LM_Skip
{
    public ELMSkip_Type skipType;
    public string skipDesc = string.Empty;
    public string skipID = string.Empty;

    public LM_Skip(ELMSkip_Type skip, string desc, string skipid)
    {
        skipType = skip;
        skipDesc = desc;
        skipID = skipid;
    }
}
