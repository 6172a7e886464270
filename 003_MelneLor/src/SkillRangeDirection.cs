/// <summary>
///  技能范围方向
/// </summary>
public enum SkillRangeDirection : int
{
    /// <summary>
    /// Front to BackRight run from 1 to 6, with Left and Right added at 7 and 8.
    /// </summary>
    None = 0,        //无
    Front = 1,       //前方
    FrontLeft = 2,   //前左边
    FrontRight = 3,  //前右边
    Back = 4,        //后面
    BackLeft = 5,    //后左边
    BackRight = 6,   //后右边
    Left = 7,        //左边
    Right = 8        //右边
}
