/// <summary>
/// A key moving x from m_fromx to m_tox through makingUpFunc, with its fields set after
/// construction; Cut lets DP_Key.Cut change len and m_tox by reference.
/// </summary>
public class DPKey_ToX:DP_Key
{
	public float m_tox;
	public float m_fromx;
    public MakingUpFunc makingUpFunc;
	
	public DPKey_ToX()
	{
		
	}
	public override DPKeyType KeyType
	{
		get {return DPKeyType.ToX; }
	}
	public override void Cut(float endTime)
	{
		DP_Key.Cut(endTime,StartTime,ref len,makingUpFunc,m_fromx,ref m_tox);
	}
}
