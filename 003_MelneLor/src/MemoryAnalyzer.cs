/*
 * Tracks, for each name returned by MemoryManage.Dump, the highest count seen so far, and logs
 * each name whose count grew since the last call. The first call with data only records a baseline
 * and logs nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class MemoryAnalyzer
{
    /// <summary>
    /// Holds the maximum count per name. It is shared across calls and never cleared.
    /// </summary>
    static Dictionary<string, int> MaxCount = new Dictionary<string, int>();
    public static void MemoryLeakAnalyzer()
    {
        Dictionary<string, int> data = MemoryManage.Dump();
        // If the baseline dump was empty, MaxCount stays empty and the next call again counts as
        // the first.
        if (MaxCount.Count == 0)
        {
            foreach (var pair in data)
            {
                MaxCount.Add(pair.Key, pair.Value);
            }
            return;
        }
        foreach (var pair in data)
        {
            string mname = pair.Key;
            if (MaxCount.ContainsKey(mname))
            {
                int oldCount = MaxCount[mname];
                int newCount = pair.Value;
                // Only growth is logged. For example, a stored 10 and a new 14 log incremental 4
                // with count 14 and store 14; a later 12 logs nothing and 14 stays stored.
                if (oldCount < newCount)
                {
                    MaxCount[mname] = newCount;
                    Debug.Log(string.Format("mname:{0} incremental:{1} count:{2}", mname, newCount - oldCount, newCount));
                }
            }
            else
            {
                // A name not seen before is logged with its whole count as the increment.
                MaxCount.Add(pair.Key, pair.Value);
                Debug.Log(string.Format("mname:{0} incremental:{1} count:{2}", mname, pair.Value, pair.Value));
            }
        }
    }
}
