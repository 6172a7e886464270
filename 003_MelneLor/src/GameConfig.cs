/// <summary>
/// Client-wide switches. GPUInstance picks the crowd renderer: on, avatars and soldiers draw through
/// the instanced GI path (GIResourceManage, GIRender, MARender.Init()); off, through the baked
/// MFAModelManage models. Nothing sets it at run time, so it is fixed at build.
/// </summary>
public static class GameConfig
{
    public static bool GPUInstance = true;
}
