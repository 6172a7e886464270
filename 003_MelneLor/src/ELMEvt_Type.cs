/// <summary>
/// Lesson trigger events (QY2LessonManager.OnLessonEvt...).
/// </summary>
public enum ELMEvt_Type
{
    ELMET_None,
    ELMET_Button,
    ELMET_GuanQia,
    ELMET_LastFinish,
    ELMET_Camera,
    ELMET_OpenWnd,
    ELMET_JuQingClose,
    ELMET_StartJuQing,
    ELMET_CharLvl,
    ELMET_Skill,
    ELMET_SpecialIDFinish,
    ELMET_HeroDie,
    ELMET_LeftHero,
    ELMET_BattleCharge,
    ELMET_BuyHero,
    ELMET_CilckGK
}
