/// <summary>
/// Eased key from m_fromy to m_toy; a Cut replaces m_toy with the value at endTime and shortens
/// len.
/// </summary>
public class DPKey_OffsetToY : DP_Key {
	public float m_toy;
	public float m_fromy;
	public MakingUpFunc makingUpFunc;

	public override DPKeyType KeyType { get { return DPKeyType.OffsetToY; } }

	public override void Cut(float endTime) {
		Cut(endTime, StartTime, ref len, makingUpFunc, m_fromy, ref m_toy);
	}
}
