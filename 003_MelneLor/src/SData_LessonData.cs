/*
 * Loads the LessonData table into several collections at once. Each row becomes a LessonInfo that
 * is appended to its ID's list in Data, in file order. Rows are also sorted into side lists by
 * EventTrigger1: 2 goes to fightWinBtn, 15 to JuQingClose, and 16 or 5 to LessonDict, keyed by
 * that trigger value. MaxID tracks the largest ID below 64. The lookup methods only read these
 * collections, which the constructor fills.
 */
using System;
using System.Collections.Generic;
using MonoEX;
/// <summary>
/// 新手教程数据
/// </summary>
public class SData_LessonData:Singleton<SData_LessonData>
{
    public Dictionary<int, List<LessonInfo>> Data = MemoryManage.Create<Dictionary<int, List<LessonInfo>>>(new Dictionary<int, List<LessonInfo>>());

    public List<LessonInfo> fightWinBtn = MemoryManage.Create<List<LessonInfo>>(new List<LessonInfo>());
    public List<LessonInfo> JuQingClose = new List<LessonInfo>(); 
    public Dictionary<int, List<LessonInfo>> LessonDict = new Dictionary<int, List<LessonInfo>>(); 

    public int MaxID;
	public SData_LessonData()
	{
		try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "LessonData");
                LessonInfo.FillFieldIndex(reader);
				this.MaxID = 0;
                for(int i = 0;i<reader.GetRowCount();i++)
				{
					LessonInfo line = MemoryManage.Create<LessonInfo>(new LessonInfo(reader,i));
 
					SetMaxID(line.ID);
					if(Data.ContainsKey((int)line.ID))
						(Data[(int)line.ID]).Add(line);
					else
					{
						// The first row seen for an ID is expected to have SubID 1. Otherwise a
						// message is logged, but the row is still stored as the first entry of the
						// list.
						if ( line.SubID != 1)
						{
	                        CLog.Log("装载 LessonData a.SubID != 1 ID : " + line.ID + " subID : " + line.SubID);
						}
						List<LessonInfo> list = MemoryManage.Create<List<LessonInfo>>(new List<LessonInfo>());
						list.Add(line);
						Data.Add((int)line.ID,list);
					}

                    if (line.EventTrigger1 == 2)
                        fightWinBtn.Add(line);
                    
                    if (line.EventTrigger1 == 15)
                        JuQingClose.Add(line);

                    if (line.EventTrigger1 == 16 || line.EventTrigger1 == 5)
                    {
                        if (LessonDict.ContainsKey((int)line.EventTrigger1))
                        {
                            List<LessonInfo> tempList = LessonDict[(int)line.EventTrigger1];
                            if(tempList != null)
                                tempList.Add(line);
                        }
                        else
                        {
                            List<LessonInfo> tempList = new List<LessonInfo>();
                            tempList.Add(line);
                            LessonDict.Add((int)line.EventTrigger1, tempList);
                        }
                    }
                        
				}
            }
		}
		catch (System.Exception e)
		{ 
            // Rows read before the failure stay in every collection, so a bad row leaves the data
            // partly loaded.
            CLog.LogError("装载 LessonData 错误 " + e.ToString());
		}
	}

	public List<LessonInfo> Get(Int32 id)
	{
		if (Data.ContainsKey(id))
			return Data[id];
		return null;
	}

    /// <summary>
    /// Scans the list for that ID in file order and returns the first row whose SubID matches, or
    /// null when the ID or the SubID is absent.
    /// </summary>
    public LessonInfo Get(Int32 id,Int32 subId)
    {
        if (Data.ContainsKey(id))
        {
            for(int i = 0; i < Data[id].Count;i++)
            {
                if (Data[id][i].SubID == subId)
                    return Data[id][i];
            }
        }
        return null;
    }



    void SetMaxID(int id)
	{
		// Only IDs below 64 count. Reading IDs 10, 70 and 30 leaves MaxID at 30, and zero or
		// negative IDs never raise it above 0.
		if(this.MaxID < id && id < 64)
			this.MaxID = (int)id;
	}

    public LessonInfo FindbyGKID(int gkID,int type)
    {
        for (int i = 0; i < fightWinBtn.Count; i++)
        {
            // EventTrigger2 and EventTrigger3 are parsed as integers on every scan, and int.Parse
            // throws FormatException if either text is not a number. The first matching row wins.
            if (gkID == int.Parse(fightWinBtn[i].EventTrigger2) && type == int.Parse(fightWinBtn[i].EventTrigger3))
            {
                return fightWinBtn[i];
            }
        }

        return null;
    }

    public LessonInfo FindbyJuQingID(string gkID, int type)
    {
        for (int i = 0; i < JuQingClose.Count; i++)
        {
            // Unlike FindbyGKID, this compares the ID as text, so "0101" does not match "101".
            if (gkID == JuQingClose[i].EventTrigger2 && type == int.Parse(JuQingClose[i].EventTrigger3))
            {
                return JuQingClose[i];
            }
        }

        return null;
    }

    public LessonInfo GetLessonByEvt(int evtId, int index)
    {
        if (LessonDict.ContainsKey(evtId))
        {
            // Index counts from 0 in load order; null is returned when it is at or past the end of
            // the list for that event.
            if (LessonDict[evtId].Count > index)
            {
                return LessonDict[evtId][index];
            }
        }

        return null;
    }

    public int GetLessonCountByEvt(int evtId)
    {
        if (LessonDict.ContainsKey(evtId))
        {
            return LessonDict[evtId].Count;
        }

        return 0;
    }
}
