/// <summary>
/// Two kinds, Lizi 1 and Jianyu 2; the default value 0 is unnamed.
/// </summary>
public enum ZiyuanTypeEnum: int
{
    Lizi = 1,
    Jianyu = 2
}
