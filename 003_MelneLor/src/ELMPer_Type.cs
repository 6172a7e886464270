/// <summary>
/// Members as ELMPer_TypeWrap registers them, in its order.
/// </summary>
public enum ELMPer_Type
{
    /// <summary>
    /// Values run from 0 in declaration order, so inserting or moving a member renumbers every
    /// member after it.
    /// </summary>
    None,
    StopFight,
    FocusCam,
    DuiHua,
    EnterState,
    AddHero,
    HuanZhen,
    GuanQia,
    AddPaiZu,
    Mask,
    OpenWnd,
    BackState,
    LockPZDrag,
    LockSkillDrag,
    CptEnable,
    ClickBtn,
    SetMeshQue,
    LockHeroListDrag,
    ZhuChengCamera,
    FightCameraDefault,
    SetActiveObj,
    PlayAnimation,
    AllChargeBtnEnable,
    SBChargeBtn,
    HeroChargeBtn,
    BattleRetreat,
    DirChoiceEnable,
    SetSpecialObj,
    Other,
    /// <summary>
    /// Max is 29, the count of members before it.
    /// </summary>
    Max
}
