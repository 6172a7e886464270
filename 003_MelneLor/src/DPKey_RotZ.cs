/// <summary>
/// Eased key from m_fromZ to m_toZ; Cut shortens len and replaces m_toZ with the value at endTime.
/// </summary>
public class DPKey_RotZ : DP_Key {
	public float m_fromZ;
	public float m_toZ;
	public MakingUpFunc makingUpFunc;
	
	public override DPKeyType KeyType { get { return DPKeyType.RotZ; } }

	public override void Cut(float endTime) {
		Cut(endTime, StartTime, ref len, makingUpFunc, m_fromZ, ref m_toZ);
	}
}
