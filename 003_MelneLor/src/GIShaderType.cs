/// <summary>
/// How a crowd shader draws (GIShaderManage.ShaderTypes): casting shadows, coloured, or twinkling.
/// </summary>
public enum GIShaderType
{
    ShadowCaster,
    Color,
    Twinkle
}
