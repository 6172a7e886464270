/// <summary>
/// A data-free key of zero length marking a point on the timeline at StartTime; Cut ignores the end
/// time.
/// </summary>
public class DPKey_StageStart : DP_Key
{
    public DPKey_StageStart(float startTime)
    {
        StartTime = startTime;
        len = 0;
    }
    public override DPKeyType KeyType
    {
        get { return DPKeyType.StageStart; }
    }
	public override void Cut(float endTime)
	{
		
	}
}
