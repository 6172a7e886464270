/// <summary>
/// The name the battle units (TA41, T16B2F, TCDBD, TFF55) give Attr_Skill.
/// </summary>
public class T25D8 : Attr_Skill
{
    public T25D8(Attr_Type t) : base(t)
    {
    }
}
