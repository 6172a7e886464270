/// <summary>
/// A timeline key placed at StartTime that carries the id of the parent to attach to; Cut leaves it
/// unchanged.
/// </summary>
public class DPKey_SetParent : DP_Key
{
    public readonly int ParentID;
	public DPKey_SetParent(float startTime,int parentID)
	{
		StartTime=startTime;
        ParentID = parentID;
	}
	public override DPKeyType KeyType
	{
		get{return DPKeyType.SetParent;}
	}
	public override void Cut(float endTime)
	{
	}
}
