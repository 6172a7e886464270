/*
 * Holds one pending lesson skip: the target lesson, a skip level and two IDs. Callers reach the
 * shared object through Single, fill it with SetSkipInfo and reset it with Clear. Clear restores
 * the same defaults the constructor sets.
 */
using UnityEngine;

public class SkipLessonInfo
{
    public LessonInfo skipLi;    
    public ELMSkip_Lvl skipLvl;
    public int skipBigID;
    public int skipSubID;
    public SkipLessonInfo()
    {
        skipLi = null;
        skipLvl= ELMSkip_Lvl.None;
        skipBigID = 0;
        skipSubID = 0;
    }
    /// <summary>
    /// Backing field for Single; stays null until Single is first read.
    /// </summary>
    static SkipLessonInfo inst = null;

    /// <summary>
    /// Overwrites all four fields at once. A null li is stored like any other value and only skips
    /// the log line.
    /// </summary>
    public void SetSkipInfo(LessonInfo li, ELMSkip_Lvl sLvl, int bigID, int subID)
    {
        if (li != null)//dbg
        {
            CLog.Log("<color=#00ff00>li ID " + li.ID + " subID " + li.SubID + " Skip_Lvl " + sLvl.ToString() + " bigID: " + bigID + " subID: " + subID + "</color>");
        }


        skipLi = li;
        skipLvl = sLvl;
        skipBigID = bigID ;
        skipSubID = subID;
    }

    /// <summary>
    /// Creates the instance through MemoryManage.Create on the first read and returns that same
    /// stored instance on every later read.
    /// </summary>
    public static SkipLessonInfo Single { get { if (inst == null) inst = MemoryManage.Create<SkipLessonInfo>(new SkipLessonInfo()); return inst; } } 

    /// <summary>
    /// Logs only when a lesson is set, then resets every field to its constructor default.
    /// </summary>
    public void Clear()
    {

        if (skipLi != null)//dbg
        {
            CLog.Log("<color=#00ff00>SkipLessonInfo Clear " + skipLi.ID + " subID " + skipLi.SubID + " skipLvl " + skipLvl.ToString() +"</color>");
        }

        skipLi = null;
        skipLvl = ELMSkip_Lvl.None;
        skipBigID = 0;
        skipSubID = 0;
    }

}
