/// <summary>
/// None is 1, Dao to Fa follow as 2 to 6, and ZhangAi is 11.
/// </summary>
public enum SoldierType: int
{
    None = 1, // 步卒
    Dao,
    Qiang,
    Qi,
    Gong,
    Fa,
    ZhangAi=11, // 障碍
}
