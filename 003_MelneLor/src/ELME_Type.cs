/// <summary>
/// Members as ELME_TypeWrap registers them, in its order.
/// </summary>
public enum ELME_Type
{
    None,
    HuanZhen,
    AddHero,
    OpenShowShi,
    OpenTips,
    LessonFinish,
    GuanQia,
    AddPaiZu,
    OpenWnd,
    BackState,
    LockPZDrag,
    Other,
    LockSkillDrag,
    CptEnable,
    ClickBtn,
    SetMeshQue,
    LockHeroListDrag,
    ZhuChengCamera,
    FightCameraDefault,
    SetActiveObj,
    PlayAnimation,
    SetSpecialObj,
    Stop_All_Lesson
}
