using System;
using System.Globalization;

namespace YQ2Common
{
    /// <summary>
    /// One item of a ';'-separated item list (CExtendClass.TryToJLItemList): its whole numbers,
    /// written with ',' between them, e.g. "3,1001,20".
    /// </summary>
    public class JLItem
    {
        public int[] Values;

        public static JLItem Parse(string str)
        {
            JLItem item = new JLItem();
            item.Values = Array.ConvertAll(str.Split(','), v => int.Parse(v.Trim(), CultureInfo.InvariantCulture));
            return item;
        }

        public override string ToString()
        {
            return string.Join(",", Values);
        }
    }
}
