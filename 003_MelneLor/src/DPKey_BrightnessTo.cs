/// <summary>渐变亮度 </summary>
public class DPKey_BrightnessTo : DP_Key {
	public float m_from;
	public float m_to;
	public MakingUpFunc makingUpFunc;
	

	public override DPKeyType KeyType { get { return DPKeyType.Brightness; } }

	
	

	/// <summary>
	/// Trims at endTime through DP_Key.Cut: m_to becomes the eased brightness reached then, and len
	/// becomes the elapsed time.
	/// </summary>
	public override void Cut(float endTime) {
		Cut(endTime, StartTime, ref len, makingUpFunc, m_from, ref m_to);
	}
}
