/// <summary>
/// Each value is a distinct power of two, so conditions can be ORed into a mask, for example
/// EnemyAllHeroDie | Overtime gives 9.
/// </summary>
public enum VictoryCondition: int
{
    EnemyAllHeroDie = 1,    // 敌方全部武将死亡
    EnemyAllArmyDie = 2,    // 敌方全部士兵死亡
    KillSB          = 4,    // 斩杀一个或N个指定武将
    Overtime        = 8,    // 时间到了
    SelfAllHeroDie  = 16,   // 己方全部武将死亡
    SelfAllArmyDie  = 32,    // 己方全部士兵死亡
    BossDie         = 64    // boss死亡
}
