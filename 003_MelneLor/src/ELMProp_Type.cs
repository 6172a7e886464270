/// <summary>
/// Members as ELMProp_TypeWrap registers them, in its order.
/// </summary>
public enum ELMProp_Type
{
    None,
    MaskBGSprite,
    MaskRenderer,
    MaskBG,
    TipsIMG,
    SetBoxCollider,
    BtnEnableAutoFinish,
    BtnEnableTime,
    NotMoveBtn,
    Other,
    Max
}
