/// <summary>
/// Both None (0) and None1 (-1) exist; BishaJi follows JieshuTiaojian and equals 3.
/// </summary>
public enum TriggerTypeEnum: int
{
    None = 0,
    None1 = -1,
    TX_SD_Box = 1,     // 手动技能特效
    JieshuTiaojian=2, // 结束条件
    BishaJi       // 必杀技
}
