/// <summary>
/// An attribute of the battle units (AI_FightUnit, ArmySquare, AI_Soldier, InspireBox): an Attr_Skill.
/// </summary>
public class FightAttr : Attr_Skill
{
    public FightAttr(Attr_Type t) : base(t)
    {
    }
}
