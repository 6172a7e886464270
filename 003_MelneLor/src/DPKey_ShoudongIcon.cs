/// <summary>
/// A timeline key at StartTime with a fixed length of 0.1 and no other data; Cut leaves it
/// unchanged.
/// </summary>
public class DPKey_ShoudongIcon : DP_Key
{
    public DPKey_ShoudongIcon(float startTime)
    {
        StartTime = startTime;
        len = 0.1f;
    }
    public override DPKeyType KeyType
    {
        get { return DPKeyType.ShoudongIcon; }
    }
    public override void Cut(float endTime)
    {
    }
}
