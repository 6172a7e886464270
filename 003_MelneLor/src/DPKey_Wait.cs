/// <summary>
/// A zero-length key with no data, placed at StartTime; Cut never changes it.
/// </summary>
public class DPKey_Wait : DP_Key
{
    public DPKey_Wait(float startTime)
    {
        StartTime = startTime;
        len = 0;
    }
    public override DPKeyType KeyType
    {
        get { return DPKeyType.Wait; }
    }
	public override void Cut(float endTime)
	{
		
	}
}
