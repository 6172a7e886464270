/// <summary>
/// A zero-length key that records at StartTime whether skills become locked or unlocked, readable
/// through IsLock; Cut has no effect.
/// </summary>
public class DPKey_SkillLock : DP_Key
{
	private bool m_islock;
	public DPKey_SkillLock(float startTime,bool islock)
	{
		StartTime = startTime;
		len = 0;
		m_islock = islock;
	}
	public override DPKeyType KeyType
	{
		get { return DPKeyType.SkillLock; }
	}
    public bool IsLock
	{
		get{return m_islock;}
	}
	public override void Cut(float endTime)
	{
		
	}
}
