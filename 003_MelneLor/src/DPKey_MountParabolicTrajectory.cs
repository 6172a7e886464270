///<summary>横抛 </summary> 
public class DPKey_MountParabolicTrajectory : DP_Key {
	public float m_startX;
	public float m_startZ;
	public float m_endX;
	public float m_endZ;
	public float m_topY;
	public float m_toY;
	public float temp_distance;
	public float temp_a;


	public override DPKeyType KeyType { get { return DPKeyType.MountParabolicTrajectory; } }

	/// <summary>
	/// Cut is empty, so trimming keeps the full trajectory; every field is assigned directly, as no
	/// constructor exists.
	/// </summary>
	public override void Cut(float endTime) {}
}
