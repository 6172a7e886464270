/// <summary>
/// The y version of the x key: it moves from m_fromy to m_toy through makingUpFunc, with fields
/// filled in after the empty constructor; Cut passes len and m_toy by reference to DP_Key.Cut.
/// </summary>
public class DPKey_ToY:DP_Key
{
	public float m_toy;
	public float m_fromy;
	public MakingUpFunc makingUpFunc;
    public DPKey_ToY()
    {

    }
	public override DPKeyType KeyType
	{
        get { return DPKeyType.ToY; }
	}
    public override void Cut(float endTime)
    {
        DP_Key.Cut(endTime, StartTime, ref len, makingUpFunc, m_fromy, ref m_toy);
    }
}
