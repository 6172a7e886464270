/// <summary>
/// Identity kinds with implicit values in declaration order, from Building = 0 through EFBShop =
/// 15.
/// </summary>
public enum IdentityType: int
{
    Building,
    NPC,
    Player,
    Monster,
    Reward,
    ChouJiangTalk,
    RandomEvent,
    Protal,
    BarrierWall,
    LessonPos,
    BossMonster,
    Task,
    EFBAward,
    EFBMonster,
    EFBProtal,
    EFBShop
}
