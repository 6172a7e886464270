/// <summary>
/// The name the battle units (AI_FightUnit, ArmySquare, AI_Soldier, InspireBox) give Attr_Skill.
/// </summary>
public class FightAttr : Attr_Skill
{
    public FightAttr(Attr_Type t) : base(t)
    {
    }
}
