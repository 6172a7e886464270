/// <summary>
/// The z version of the x key: it moves from m_fromz to m_toz through makingUpFunc, with fields
/// filled in after construction; Cut passes len and m_toz by reference to DP_Key.Cut.
/// </summary>
public class DPKey_ToZ:DP_Key
{
	public float m_toz;
	public float m_fromz;
	public MakingUpFunc makingUpFunc;

    public DPKey_ToZ()
    {

    }
    public override DPKeyType KeyType
    {
        get { return DPKeyType.ToZ; }
    }
    public override void Cut(float endTime)
    {
        DP_Key.Cut(endTime, StartTime, ref len, makingUpFunc, m_fromz, ref m_toz);
    }
}
