/// <summary>
/// Eased key from m_fromz to m_toz; Cut stops it at endTime, keeping the reached value as m_toz.
/// </summary>
public class DPKey_OffsetToZ : DP_Key {
	public float m_toz;
	public float m_fromz;
	public MakingUpFunc makingUpFunc;

	public override DPKeyType KeyType { get { return DPKeyType.OffsetToZ; } }

	public override void Cut(float endTime) {
		Cut(endTime, StartTime, ref len, makingUpFunc, m_fromz, ref m_toz);
	}
}
