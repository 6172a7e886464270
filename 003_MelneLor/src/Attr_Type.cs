/// <summary>
/// The attribute an Attr_Skill holds.
/// </summary>
public enum Attr_Type
{
    Speed,
    MaxQiXue,
    WuGong,
    NuQi,
    WuFang,
    FaFang,
}
