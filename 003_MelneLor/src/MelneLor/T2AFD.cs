namespace MelneLor
{
    /// <summary>
    /// A shaped range to sweep: from the origin cell F7158, F317717B cells long, for a skill effect
    /// (F3237159) or a skill box (F7159) of skill F3247159.
    /// </summary>
    public class T2AFD
    {
        public Skill F3247159;

        public SkillEffect F3237159;

        public SkillBoxInfo F7159;

        public T1047A14 F7158;

        public int F317717B;
    }
}
