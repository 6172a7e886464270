/// <summary>
/// Lesson trigger events (LessonInfo.EventTrigger1). The lesson table code reads 2 as the stage
/// won (GuanQia) and 15 as the story closed (JuQingClose).
/// </summary>
public enum ELMEvt_Type
{
    ELMET_None,
    ELMET_Button,
    ELMET_GuanQia,
    ELMET_LastFinish,
    ELMET_Camera,
    ELMET_OpenWnd,
    ELMET_CilckGK,
    ELMET_StartJuQing,
    ELMET_CharLvl,
    ELMET_Skill,
    ELMET_SpecialIDFinish,
    ELMET_HeroDie,
    ELMET_LeftHero,
    ELMET_BattleCharge,
    ELMET_BuyHero,
    ELMET_JuQingClose
}
