/// <summary>透明度 </summary>
public class DPKey_AlphaTo : DP_Key {

	public float m_fromAlpha;
	public float m_toAlpha;
	public MakingUpFunc makingUpFunc;

	public override DPKeyType KeyType { get { return DPKeyType.Alpha; } }

	/// <summary>
	/// Trims at endTime: m_toAlpha becomes the eased value reached then, and len shrinks to the
	/// elapsed time.
	/// </summary>
	public override void Cut(float endTime) {
		Cut(endTime, StartTime, ref len, makingUpFunc, m_fromAlpha, ref m_toAlpha);
	}
}
