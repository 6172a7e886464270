/*
 * Extension methods that convert between JLItem values and semicolon-separated text. A single
 * string goes straight to JLItem.Parse. A list string is split on ';', with empty pieces skipped.
 * The list-to-string direction joins each item's ToString output with ';'.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace YQ2Common.CObjects
{
    public static class CExtendClass
    {
        public static YQ2Common.JLItem TryToJLItem(this string str)
        {
            return YQ2Common.JLItem.Parse(str);
        }

        public static List<YQ2Common.JLItem> TryToJLItemList(this string str)
        {
            List<YQ2Common.JLItem> list = MemoryManage.Create<List<YQ2Common.JLItem>>(new List<YQ2Common.JLItem>());

            string[] sar = str.Split(';');

            foreach (string key in sar)
            {
                // Empty pieces come from leading, trailing or doubled separators, so "a;;b;" gives
                // two items.
                if (!string.IsNullOrEmpty(key))
                {
                    list.Add(YQ2Common.JLItem.Parse(key));
                }
            }

            return list;
        }

        public static string TryToString(this List<YQ2Common.JLItem> items)
        {
            StringBuilder sb = MemoryManage.Create<StringBuilder>(new StringBuilder());
            foreach (YQ2Common.JLItem item in items)
            {
                // The separator goes only between items, so an empty list gives an empty string.
                if (sb.Length != 0)
                {
                    sb.Append(";");
                }
                sb.Append(item.ToString());
            }
            return sb.ToString();
        }
    }
}
