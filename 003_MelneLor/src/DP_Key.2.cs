/// <summary>
/// Moves the played object under the parent with ParentID at StartTime. It has no length, so Cut
/// does nothing.
/// </summary>
public class DPKey_SetParent : DP_Key
{
    public readonly int ParentID;
	public DPKey_SetParent(float startTime,int parentID)
	{
		StartTime=startTime;
        ParentID = parentID;
	}
	public override DPKeyType KeyType
	{
		get{return DPKeyType.SetParent;}
	}
	public override void Cut(float endTime)
	{
	}
}

public class DPKey_ShoudongIcon : DP_Key
{
    public DPKey_ShoudongIcon(float startTime)
    {
        StartTime = startTime;
        // Given a fixed 0.1 second length so the key takes up a slot on the timeline.
        len = 0.1f;
    }
    public override DPKeyType KeyType
    {
        get { return DPKeyType.ShoudongIcon; }
    }
    public override void Cut(float endTime)
    {
    }
}

public class DPKey_ShowFightCountDown : DP_Key
{
    public readonly float DurationTime;
    public readonly bool IsRed;
    public readonly byte CurrStage;
    public readonly byte TotalStage;
    public DPKey_ShowFightCountDown(float startTime, float durationTime, bool isRed,int currStage,int totalStage)
    {
        StartTime = startTime;
        DurationTime = durationTime;
        IsRed = isRed;
        // Stage numbers are narrowed to byte, so values above 255 wrap around.
        CurrStage = (byte)currStage;
        TotalStage = (byte)totalStage;
    }
    public override DPKeyType KeyType
    {
        get { return DPKeyType.ShowFightCountDown; }
    }
    public override void Cut(float endTime)
    {
    }
}

public class DPKey_SkillLock : DP_Key
{
	private bool m_islock;
	public DPKey_SkillLock(float startTime,bool islock)
	{
		StartTime = startTime;
		// A zero-length key switches skill locking on or off at the instant it fires.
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

public class DPKey_SoldiersCountChange : DP_Key
{
    public readonly int num;
    public DPKey_SoldiersCountChange(float startTime,int num)
    {
        StartTime = startTime;
        len = 0.1f;
        this.num = num;
    }
    public override DPKeyType KeyType
    {
        get { return DPKeyType.SoldiersCountChange; }
    }
    public override void Cut(float endTime)
    {
    }
}

public class DPKey_StageStart : DP_Key
{
    public DPKey_StageStart(float startTime)
    {
        StartTime = startTime;
        len = 0;
    }
    public override DPKeyType KeyType
    {
        get { return DPKeyType.StageStart; }
    }
	public override void Cut(float endTime)
	{
		
	}
}

/// <summary>
/// Moves along one axis from m_fromx to m_tox over len, shaped by makingUpFunc. Cut shortens len to
/// endTime and moves m_tox to the value reached at that time, so the motion stops where it was cut.
/// </summary>
public class DPKey_ToX:DP_Key
{
	public float m_tox;
	public float m_fromx;
    public MakingUpFunc makingUpFunc;
	
	public DPKey_ToX()
	{
		
	}
	public override DPKeyType KeyType
	{
		get {return DPKeyType.ToX; }
	}
	public override void Cut(float endTime)
	{
		DP_Key.Cut(endTime,StartTime,ref len,makingUpFunc,m_fromx,ref m_tox);
	}
}
public class DPKey_ToY:DP_Key
{
	public float m_toy;
	public float m_fromy;
	public MakingUpFunc makingUpFunc;
    public DPKey_ToY()
    {

    }
	public override DPKeyType KeyType
	{
        get { return DPKeyType.ToY; }
	}
    public override void Cut(float endTime)
    {
        DP_Key.Cut(endTime, StartTime, ref len, makingUpFunc, m_fromy, ref m_toy);
    }
}
public class DPKey_ToZ:DP_Key
{
	public float m_toz;
	public float m_fromz;
	public MakingUpFunc makingUpFunc;

    public DPKey_ToZ()
    {

    }
    public override DPKeyType KeyType
    {
        get { return DPKeyType.ToZ; }
    }
    public override void Cut(float endTime)
    {
        DP_Key.Cut(endTime, StartTime, ref len, makingUpFunc, m_fromz, ref m_toz);
    }
}

public class DPKey_UpdateMotionBlur : DP_Key
{
    public float duration;

    public DPKey_UpdateMotionBlur()
    {

    }
    public override DPKeyType KeyType
    {
        get
        {
            return DPKeyType.UpdateMotionBlur;
        }
    }
    public override void Cut(float endTime)
    {

    }
}

public class DPKey_Wait : DP_Key
{
    public DPKey_Wait(float startTime)
    {
        StartTime = startTime;
        len = 0;
    }
    public override DPKeyType KeyType
    {
        get { return DPKeyType.Wait; }
    }
	public override void Cut(float endTime)
	{
		
	}
}

/// <summary>
/// Casting key whose length is the full cast time given at construction. Cut does not shorten it.
/// </summary>
public class DPKey_Yinchang:DP_Key
{
    public DPKey_Yinchang(float startTime,float fullTime)
    {
        StartTime = startTime;
        len = fullTime;
    }
    public override DPKeyType KeyType
    {
        get { return DPKeyType.Yinchang; }
    }
	public override void Cut(float endTime)
	{
		
	}
}
