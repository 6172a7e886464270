/// <summary>
/// Timeline key for a move from (m_fromx, m_fromz) to (m_tox, m_toz) at m_speed. The constructor
/// fixes len as planar distance over speed, so (0,0) to (3,4) at speed 2 gives len 2.5. Cut
/// shortens len to the elapsed time, or to 0 before the start, and does nothing past the end.
/// Unlike the eased keys, it leaves the target point as it is.
/// </summary>
public class DPKey_ArcMoveTo : DP_Key {

	public float m_speed;
	public float m_tox;
	public float m_toz;

	public float m_fromx;
	public float m_fromz;
	public float m_MoveTotaltime;
	public float temp_distance;
	public float temp_a;
	public float temp_cxDirX;
	public float temp_cxDirZ;
	public readonly float DirX;
	public readonly float DirZ;

	public DPKey_ArcMoveTo(float startTime, float speed, float fromX, float fromZ, float toX, float toZ, float dirX, float dirZ) {
		StartTime = startTime;
		m_speed = speed;
		m_tox = toX;
		m_toz = toZ;
		m_fromx = fromX;
		m_fromz = fromZ;
		m_MoveTotaltime = len = CountLen();
		DirX = dirX;
		DirZ = dirZ;
	}

	public float CountLen() {
		float num = m_fromx - m_tox;
		float num2 = m_fromz - m_toz;
		return (float)System.Math.Sqrt(num * num + num2 * num2) / m_speed;
	}

	public override void Cut(float endTime) {
		var nCurrTimer = endTime - StartTime;
		if (nCurrTimer < 0f) {
			nCurrTimer = 0f;
		} else if (nCurrTimer > len) {
			return;
		}

		len = nCurrTimer;
	}

	public override DPKeyType KeyType { get { return DPKeyType.ArcMoveTo; } }
}
