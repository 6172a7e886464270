/// <summary>
/// A key carrying a duration field that callers fill after construction; StartTime and len are left
/// to them, and Cut does nothing.
/// </summary>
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
