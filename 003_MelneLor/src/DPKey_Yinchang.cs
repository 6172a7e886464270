/// <summary>
/// A key whose length is the full time given at construction, counted from StartTime; Cut keeps
/// that length whole.
/// </summary>
public class DPKey_Yinchang:DP_Key
{
    public DPKey_Yinchang(float startTime,float fullTime)
    {
        StartTime = startTime;
        len = fullTime;
    }
    public override DPKeyType KeyType
    {
        get { return DPKeyType.Yinchang; }
    }
	public override void Cut(float endTime)
	{
		
	}
}
