/// <summary>
/// A key holding a countdown's duration, its red flag, and the current and total stage numbers. The
/// stage numbers are cast to byte, keeping only the low eight bits, so 300 is stored as 44. Cut
/// does nothing.
/// </summary>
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
