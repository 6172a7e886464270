/// <summary>
/// The battle camera's presets, in YQ2CameraCtrl's units: zoom (its m_Scale) 0 far to 1 near, Y turn
/// (its m_YRotScale) 0 to 1 for -180 to 180 degrees. The fight opens at the start values and settles
/// at the end values; a saved zoom or turn is used while it lies within its stop range.
/// </summary>
public static class Core
{
    public const float FreeCamera_Scale = 0f;
    public const float FreeCamera_Scale_End = 0.5f;
    public const float FreeCamera_Scale_StopRange_Min = 0f;
    public const float FreeCamera_Scale_StopRange_Max = 1f;

    public const float CameraY_Xuanzhuan_Start = 0.375f;
    public const float CameraY_Xuanzhuan_End = 0.5f;
    public const float CameraY_Xuanzhuan_StopRange_Min = 0f;
    public const float CameraY_Xuanzhuan_StopRange_Max = 1f;
}
