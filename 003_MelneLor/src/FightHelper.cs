using System.Collections.Generic;

/// <summary>
/// Helpers of the fight scene loading.
/// </summary>
public static class FightHelper
{
    /// <summary>
    /// What to drop (in last, not in now) and what to add (in now, not in last).
    /// </summary>
    public static void CalcIntersect(HashSet<string> last, HashSet<string> now, out List<string> remove, out List<string> add)
    {
        remove = new List<string>();
        add = new List<string>();
        foreach (string item in last)
        {
            if (!now.Contains(item)) remove.Add(item);
        }
        foreach (string item in now)
        {
            if (!last.Contains(item)) add.Add(item);
        }
    }
}
