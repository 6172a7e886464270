/// <summary>
/// Eased key from m_fromx to m_tox; Cut at endTime sets m_tox to the value reached and len to
/// elapsed time.
/// </summary>
public class DPKey_OffsetToX : DP_Key {
	public float m_tox;
	public float m_fromx;
	public MakingUpFunc makingUpFunc;
	
	public override DPKeyType KeyType { get { return DPKeyType.OffsetToX; } }

	public override void Cut(float endTime) {
		Cut(endTime, StartTime, ref len, makingUpFunc, m_fromx, ref m_tox);
	}
}
