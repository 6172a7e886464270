namespace MelneLor
{
    /// <summary>
    /// SData_MonsterData's log texts. They are hidden in the code (its text is not kept here, none is
    /// decoded): each stays null, so a log line shows only what follows it.
    /// </summary>
    public static class HiddenTexts
    {
        public static readonly string M4C61F2;
        public static readonly string Md163D2;
    }
}
