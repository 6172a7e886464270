using System;
using System.Collections.Generic;

/// <summary>
/// Splits text into tokens.
/// </summary>
public static class ParseString
{
    /// <summary>
    /// Appends every piece of str between the separators to tokens, in order, empty pieces
    /// included ("a;;b" gives "a", "", "b"); the list is not cleared first. A null str adds nothing.
    /// </summary>
    public static void ParseToken(string str, string separator, List<string> tokens)
    {
        if (str == null)
        {
            return;
        }
        tokens.AddRange(str.Split(new string[] { separator }, StringSplitOptions.None));
    }
}
