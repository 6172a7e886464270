/// <summary>
/// Members as ELMSkip_TypeWrap registers them, in its order.
/// </summary>
public enum ELMSkip_Type
{
    None,
    Wuju,
    OpenCloud,
    WJZhenPos,
    WJHuHuan,
    DragWJKaZu,
    ZhaoMu,
    MaxGK,
    CameraZ,
    IsHasHero,
    IsHasSp,
    RandomEvt,
    GKPass,
    HeroInZWei,
    LongPressSkill,
    LevelSuccess,
    ShouCiReward,
    NotHasHero,
    OnFightEnd,
    FightSpeed,
    HeroMaxNum,
    CharLvl,
    BtnNotActive,
    LuaSkipType,
    Test
}
