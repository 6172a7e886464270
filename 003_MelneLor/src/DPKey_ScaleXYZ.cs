/// <summary>
/// Eases three axes at once under one shared len. Cut saves the original len first, because
/// trimming X overwrites len, and the Y and Z trims must compute against the full length.
/// </summary>
public class DPKey_ScaleXYZ : DP_Key {
	public float m_tox, m_fromx;
	public float m_toy, m_fromy;
	public float m_toz, m_fromz;
	public MakingUpFunc makingUpFunc;
	
	public override DPKeyType KeyType { get { return DPKeyType.ScaleXYZ; } }

	public override void Cut(float endTime) {
		var fullLen = len;
		Cut(endTime, StartTime, ref len, makingUpFunc, m_fromx, ref m_tox);
		var lenY = fullLen;
		Cut(endTime, StartTime, ref lenY, makingUpFunc, m_fromy, ref m_toy);
		var lenZ = fullLen;
		Cut(endTime, StartTime, ref lenZ, makingUpFunc, m_fromz, ref m_toz);
	}
}
