/// <summary>
/// A key of length 0.1 carrying a number (num) at StartTime, set once in the constructor; Cut
/// leaves the key unchanged.
/// </summary>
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
