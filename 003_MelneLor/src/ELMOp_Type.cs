/// <summary>
/// A lesson step's operation (LessonInfo.Operation). QY2LessonManager also compares Operation with
/// bare numbers: 1 with the click on a window's button, 11 with the long press on a skill, and 2, 4,
/// 8, 10, 12, 21 with operations that have no name here; the other names take free numbers.
/// </summary>
public enum ELMOp_Type
{
    None = 0,
    ClickBtn = 1,
    ClickBuilding = 3,
    ClickGK = 5,
    ClickPortal = 6,
    Click3DObj = 7,
    DragCreateChar = 9,
    ClickLongPress = 11,
    DragJlbWJ = 13,
    OpenJuQing = 14,
    CameraTouch = 15,
    ClickMagnifier = 16,
    ClickMask = 17
}
