/*
 * Builds one guide step from a single row of a tab-separated table and answers lookups about it.
 * FillFieldIndex must run first: it stores each column's index in the static I* fields, and the
 * constructor reads the row's cells through them. Plain cells go straight into readonly fields.
 * The Performance, Props and AddCondition cells are mini-languages, split on ';' into entries and
 * on ':' into parts. They are decoded into perList, PropsDict, skips and aConList, plus the HuiFu
 * fields and the shared LessonFinish.dict. Every Get* method afterwards only scans those
 * collections, keeping the order in which entries appeared in the cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 指引的一个demo
/// </summary>
public class LessonInfo
{
    /// <summary>
    /// Set once in the constructor from the current row; ID also keys the shared LessonFinish.dict
    /// when an IDFinish condition is parsed.
    /// </summary>
    public readonly Int16 ID;             //指引的ID对应zhiyinid
    public readonly Int16 SubID;              //指引的子ID 对应zhiyinindex
    /// <summary>
    /// Kept as raw cell text; no parsing of these three guide references happens here.
    /// </summary>
    public readonly string LastZhiyinID;   //前置指引
    public readonly string NextZhiyinID;   //后续指引
    public readonly string HuifuZhiyinID;  //恢复指引
    /// <summary>
    /// The first trigger is numeric; loopNum compares it with ELMTri_Type.OtherTrigger and then
    /// reads EventTrigger2 as a number.
    /// </summary>
    public readonly Int16 EventTrigger1;   //触发条件
    public readonly string EventTrigger2;   //触发条件
    public readonly string EventTrigger3;   //触发条件
    public readonly Int16 SubEventTrigger1;   //触发条件
    public readonly string SubEventTrigger2;   //触发条件
    public readonly string SubEventTrigger3;   //触发条件
    public readonly Int16 IsQiangzhi;           //是否强制
    /// <summary>
    /// Compared with 4 during construction and with ELMOpt_Type.DragWJKaZu in GetDragWJKaZu; in
    /// both checks Operation3rd is expected to hold "Hero_" followed by an integer.
    /// </summary>
    public readonly Int16 Operation;           //允许操作
    public readonly string Operation2nd;   //允许操作
    public readonly string Operation3rd;   //允许操作 无句柄为从ui查找
    public readonly string ShoushiType;      //手势类型
    /// <summary>
    /// Read with the reader's float getter, unlike TipsX and TipsY, which come from one combined
    /// TipPos cell.
    /// </summary>
    public readonly float ShoushiX;     //x坐标
    public readonly float ShoushiY;     //y坐标
    public readonly string TipsType; // 文字提示类型
    public readonly string TipsNote;        //文字提示内容
    /// <summary>
    /// Derived from the "x;y" TipPos cell in the constructor; both are 0 when that cell does not
    /// split into exactly two parts.
    /// </summary>
    public readonly float TipsX;        //x坐标
    public readonly float TipsY;        //y坐标
    public readonly Int16 TipAnchor;   //显示方向
    public readonly string MusicTishi;   //声音提示
    /// <summary>
    /// The raw text is kept, and the constructor also decodes it into skips, finishType, the HuiFu
    /// fields and aConList.
    /// </summary>
    public readonly string AddCondition; //增加额外条件
    /// <summary>
    /// The raw text is kept, and the constructor also decodes it into perList, one LM_Performance
    /// per recognised entry.
    /// </summary>
    public readonly string Performance;       //附加表现
    /// <summary>
    /// The raw text is kept, and the constructor also decodes it into PropsDict.
    /// </summary>
    public readonly string Props;  //道具
    public readonly Int16 IsHuiFu; //恢复

    /// <summary>
    /// Column indices shared by every instance; they stay at the Int16 default of 0 until
    /// FillFieldIndex assigns them, so rows read earlier would all pull column 0.
    /// </summary>
    internal static Int16 IID;
    internal static Int16 ISubID;             //指引的子ID 对应zhiyinindex
    internal static Int16 ILastZhiyinID;   //前置指引
    internal static Int16 INextZhiyinID;   //后续指引
    internal static Int16 IHuifuZhiyinID;  //恢复指引
    internal static Int16 IEventTrigger1;   //触发条件
    internal static Int16 IEventTrigger2;   //触发条件
    internal static Int16 IEventTrigger3;   //触发条件
    internal static Int16 ISubEventTrigger1;   //触发条件
    internal static Int16 ISubEventTrigger2;   //触发条件
    internal static Int16 ISubEventTrigger3;   //触发条件
    internal static Int16 IIsQiangzhi;           //是否强制
    internal static Int16 IOperation;           //允许操作
    internal static Int16 I2ndOperation;   //允许操作
    internal static Int16 I3rdOperation;   //允许操作 无句柄为从ui查找
    internal static Int16 IShoushiType;      //手势类型
    internal static Int16 IShoushiX;     //x坐标
    internal static Int16 IShoushiY;     //y坐标
    internal static Int16 ITipsType; // 文字提示类型
    internal static Int16 ITipsNote;        //文字提示内容
    internal static Int16 ITipAnchor;   //显示方向
    /// <summary>
    /// Index of the combined "x;y" cell that the constructor splits into TipsX and TipsY; it has no
    /// readonly field of its own.
    /// </summary>
    internal static Int16 ITipPos;        //坐标
    internal static Int16 IMusicTishi;          //声音提示
    internal static Int16 IAddCondition;       //增加额外条件
    internal static Int16 IPerformance;       //附加表现
    internal static Int16 IProps;  //道具

    /// <summary>
    /// Looked up under the column name "IsHuifu", whose spelling differs from the field name.
    /// </summary>
    internal static Int16 IIsHuiFu; //恢复

    /// <summary>
    /// 不等待时间
    /// </summary>
    public float dontWait = 0;

    /// <summary>
    /// 4中恢复类型
    /// </summary>
    public ELMHuiFu_Type huiFuType;
    /// <summary>
    /// Set from the second part of an IDFinish entry in AddCondition; it keeps its default value
    /// when the row has none.
    /// </summary>
    public ELMIDFinish finishType;
    /// <summary>
    /// One LM_Skip per "Skip" entry in AddCondition, in cell order; GetSkipID, GetLM_Skip and
    /// GetWJHuHuan each return the first one of the requested type.
    /// </summary>
    public List<LM_Skip> skips = MemoryManage.Create<List<LM_Skip>>(new List<LM_Skip>());
    /// <summary>
    /// Filled from the Props cell; when a prop type appears more than once, the later value
    /// replaces the earlier one.
    /// </summary>
    public Dictionary<ELMProp_Type, string> PropsDict = MemoryManage.Create<Dictionary<ELMProp_Type, string>>(new Dictionary<ELMProp_Type, string>());

    /// <summary>
    /// Stays -1 unless a HuiFu entry with at least four parts supplies an integer in its third
    /// part.
    /// </summary>
    public int m_huiFuGK = -1;
    /// <summary>
    /// Fourth part of a HuiFu entry, kept as text.
    /// </summary>
    public string m_huiFuTemp = string.Empty;
    public string finishDesc = string.Empty;
    /// <summary>
    /// Decoded Performance entries in cell order; every index-based getter below counts only the
    /// entries of one type within this order.
    /// </summary>
    public List<LM_Performance> perList = MemoryManage.Create<List<LM_Performance>>(new List<LM_Performance>());
    /// <summary>
    /// Entries from AddCondition whose name parses as an ELMACon_Type of the single-value group,
    /// each holding its one value in desc2.
    /// </summary>
    public List<LM_AddCondition> aConList = MemoryManage.Create<List<LM_AddCondition>>(new List<LM_AddCondition>());

    /// <summary>
    /// 构造函数，根据TabFile构造。
    /// </summary>
    /// <param name="reader">tab文件类对象</param>
    /// <param name="row">当前行数</param>
    public LessonInfo(ITabReader reader, int row)
    {
        // Cells are read through the static indices, so FillFieldIndex must already have run on
        // the same reader.
        ID = reader.GetI16(IID, row);
        SubID = reader.GetI16(ISubID, row);
        LastZhiyinID = reader.GetS(ILastZhiyinID, row);
        NextZhiyinID = reader.GetS(INextZhiyinID, row);
        HuifuZhiyinID = reader.GetS(IHuifuZhiyinID, row);
        EventTrigger1 = reader.GetI16(IEventTrigger1, row);
        EventTrigger2 = reader.GetS(IEventTrigger2, row);
        EventTrigger3 = reader.GetS(IEventTrigger3, row);
        SubEventTrigger1 = reader.GetI16(ISubEventTrigger1, row);
        SubEventTrigger2 = reader.GetS(ISubEventTrigger2, row);
        SubEventTrigger3 = reader.GetS(ISubEventTrigger3, row);
        IsQiangzhi = reader.GetI16(IIsQiangzhi, row);
        Operation = reader.GetI16(IOperation, row);
        Operation2nd = reader.GetS(I2ndOperation, row);
        Operation3rd = reader.GetS(I3rdOperation, row);
        // For Operation 4 the tail after the last "Hero_" in Operation3rd must be an integer: a
        // missing marker only logs an error, but a non-numeric tail makes int.Parse throw during
        // loading.
        if (Operation == 4)
        {
            int i3 = this.Operation3rd.LastIndexOf("Hero_");
            if (i3 == -1)
            {
                CLog.LogError("LessonInfo Operation ELMOPT_DragWJKaZu is err id" + (row));
            }
            else
            {
                // The 5 skips the length of "Hero_"; for "Card/Hero_12" the tail is "12".
                string str3 = this.Operation3rd.Substring(i3 + 5);
                int i4 = int.Parse(str3);
            }
        }
        ShoushiType = reader.GetS(IShoushiType, row);
        ShoushiX = reader.GetF(IShoushiX, row);
        ShoushiY = reader.GetF(IShoushiY, row);
        TipsType = reader.GetS(ITipsType, row);
        TipsNote = reader.GetS(ITipsNote, row);
        TipAnchor = reader.GetI16(ITipAnchor, row);
        // Expected as "x;y": "120;-40" gives TipsX 120 and TipsY -40, while "120" or "1;2;3" gives
        // 0 for both.
        string pos = reader.GetS(ITipPos, row);
        string[] strs = pos.Split(';');
        if (strs.Length == 2)
        {
            // float.Parse throws on non-numeric text, so a malformed pair that still splits into
            // two parts stops construction.
            TipsX = float.Parse(strs[0]);
            TipsY = float.Parse(strs[1]);
        }
        else
        {
            TipsX = 0;
            TipsY = 0;
        }
        MusicTishi = reader.GetS(IMusicTishi, row);
        Performance = reader.GetS(IPerformance, row);
        AddCondition = reader.GetS(IAddCondition, row);
        Props = reader.GetS(IProps, row);
        IsHuiFu = reader.GetI16(IIsHuiFu, row);

        //解析表现
        if (Performance != string.Empty && Performance != "-1")
        {
            var inner = MemoryManage.Create<List<string>>(new List<string>());
            // Entries such as "StopFight:0.5;HuanZhen:1:301" become "StopFight:0.5" and
            // "HuanZhen:1:301", and each is then split on ':' into its parts.
            ParseString.ParseToken(Performance, ";", inner);
            for (int i = 0; i < inner.Count; i++)
            {
                string innerjuhao = inner[i];
                var innerinner = MemoryManage.Create<List<string>>(new List<string>());
                ParseString.ParseToken(innerjuhao, ":", innerinner);
                if (innerinner.Count > 0)
                {
                    // Part 0 is matched against ELMPer_Type names as text. Each branch also
                    // requires a minimum part count, so a known name with too few parts falls
                    // through to the final error branch instead of being decoded.
                    if (innerinner[0] == ELMPer_Type.StopFight.ToString())
                    {
                        // StopFight is the only type accepted with just its name; its delay
                        // defaults to 0 when the second part is absent.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.StopFight;
                        if (innerinner.Count > 1)
                        {
                            per.delayTime = float.Parse(innerinner[1]);
                        }
                        else
                        {
                            per.delayTime = 0;
                        }
                        perList.Add(per);
                    }
                    else if (innerinner[0] == ELMPer_Type.EnterState.ToString() && innerinner.Count == 3)
                    {
                        // EnterState needs exactly three parts: name, delay, and the state value
                        // that GetEnterStateID parses from desc2.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.EnterState;
                        if (innerinner.Count > 1)
                        {
                            per.delayTime = float.Parse(innerinner[1]);
                        }
                        else
                        {
                            per.delayTime = 0;
                        }
                        per.desc2 = innerinner[2];
                        perList.Add(per);
                    }
                    else if (innerinner[0] == ELMPer_Type.DuiHua.ToString() && innerinner.Count >= 5)
                    {
                        // DuiHua takes name, delay, desc2, desc3, and one or more further parts
                        // collected into descList; GetDuiHuaTypeID reads descList[0], which is the
                        // fifth part.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.DuiHua;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        per.desc3 = innerinner[3];
                        // ';' already separates entries, so '/' is written in its place inside
                        // this part and turned back into ';' here; "a/b" becomes "a;b".
                        per.desc3 = per.desc3.Replace("/", ";");
                        if (per.descList == null)
                        {
                            per.descList = MemoryManage.Create<List<string>>(new List<string>());
                        }
                        for (int m = 4; m < innerinner.Count; m++)
                        {
                            per.descList.Add(innerinner[m]);
                        }
                        perList.Add(per);

                        // The entry is added to perList before this check, so an empty desc2 or
                        // desc3 only logs an error and the entry is kept.
                        if (per.desc2 == string.Empty || per.desc3 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance Duihua is err id" + (row));
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.FocusCam.ToString() && innerinner.Count >= 5)
                    {
                        // FocusCam uses the same layout as DuiHua without the '/' replacement, and
                        // only an empty desc2 is reported.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.FocusCam;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        per.desc3 = innerinner[3];
                        perList.Add(per);
                        if (per.descList == null)
                        {
                            per.descList = MemoryManage.Create<List<string>>(new List<string>());
                        }
                        for (int m = 4; m < innerinner.Count; m++)
                        {
                            per.descList.Add(innerinner[m]);
                        }

                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance FocusCam is err id" + (row));
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.AddHero.ToString() && innerinner.Count >= 4)
                    {
                        // Each AddHero entry carries two integers as text: desc2 is read as the
                        // hero id and desc3 as the position by GetAddHeroID. A row may hold
                        // several, told apart by their order.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.AddHero;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        per.desc3 = innerinner[3];
                        perList.Add(per);

                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance ELMP_AddHero is err id" + (row));
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.HuanZhen.ToString() && innerinner.Count >= 3)
                    {
                        // GetHuanZhenID parses desc2 as an integer.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.HuanZhen;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        perList.Add(per);

                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance HuanZhen is err id" + (row));
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.GuanQia.ToString() && innerinner.Count >= 3)
                    {
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.GuanQia;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        perList.Add(per);

                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance GuanQia is err id" + row);
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.Mask.ToString() && innerinner.Count >= 4)
                    {
                        // Every part from index 3 on is both added to descList and appended to
                        // desc3, re-joined with ':', starting from whatever desc3 holds on a new
                        // LM_Performance; "Mask:0:Panel:a:b" gives desc2 "Panel", descList
                        // ["a","b"] and desc3 "a:b".
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.Mask;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        if (per.descList == null)
                        {
                            per.descList = MemoryManage.Create<List<string>>(new List<string>());
                        }
                        for (int m = 3; m < innerinner.Count; m++)
                        {
                            if (m == innerinner.Count - 1)
                            {
                                per.desc3 = per.desc3 + innerinner[m];
                            }
                            else
                            {
                                per.desc3 = per.desc3 + innerinner[m] + ":";
                            }
                            per.descList.Add(innerinner[m]);
                        }
                        perList.Add(per);

                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance Mask is err id" + row);
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.AddPaiZu.ToString() && innerinner.Count >= 3)
                    {
                        // GetAddPaiZuID parses desc2 as an integer for each AddPaiZu entry, in
                        // order.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.AddPaiZu;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        perList.Add(per);

                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance AddPaiZu is err id" + row);
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.OpenWnd.ToString() && innerinner.Count >= 4)
                    {
                        // OpenWnd keeps a second value in desc3, read by GetPerDesc3 or
                        // GetTypeDesc3.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.OpenWnd;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        per.desc3 = innerinner[3];
                        perList.Add(per);

                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance OpenWnd is err id" + row);
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.BackState.ToString() && innerinner.Count >= 3)
                    {
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.BackState;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        perList.Add(per);

                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance BackState is err id" + row);
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.LockPZDrag.ToString() && innerinner.Count >= 3)
                    {
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.LockPZDrag;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        perList.Add(per);

                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance LockPZDrag is err id" + row);
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.LockSkillDrag.ToString() && innerinner.Count >= 3)
                    {
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.LockSkillDrag;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        perList.Add(per);

                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance LockSkillDrag is err id" + row);
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.LockHeroListDrag.ToString() && innerinner.Count >= 3)
                    {
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.LockHeroListDrag;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        perList.Add(per);

                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance LockHeroListDrag is err id" + row);
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.CptEnable.ToString() && innerinner.Count >= 6)
                    {
                        // CptEnable needs at least six parts, so its descList always receives two
                        // or more values, taken from index 4 onward.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.CptEnable;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        per.desc3 = innerinner[3];

                        if (per.descList == null)
                        {
                            per.descList = MemoryManage.Create<List<string>>(new List<string>());
                        }
                        for (int m = 4; m < innerinner.Count; m++)
                        {
                            per.descList.Add(innerinner[m]);
                        }
                        perList.Add(per);

                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance CptEnable is err id" + row);
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.SetActiveObj.ToString() && innerinner.Count >= 6)
                    {
                        // Same six-part minimum and layout as CptEnable: name, delay, desc2,
                        // desc3, then descList.
                        var per = new LM_Performance();
                        per.type = ELMPer_Type.SetActiveObj;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        per.desc3 = innerinner[3];
                        if (per.descList == null)
                        {
                            per.descList = new List<string>();
                        }
                        for (int m = 4; m < innerinner.Count; m++)
                        {
                            per.descList.Add(innerinner[m]);
                        }
                        perList.Add(per);

                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance SetActiveObj is err id" + row);
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.PlayAnimation.ToString() && innerinner.Count >= 6)
                    {
                        // PlayAnimation is stored without any empty-value check.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.PlayAnimation;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        per.desc3 = innerinner[3];
                        if (per.descList == null)
                        {
                            per.descList = new List<string>();
                        }
                        for (int m = 4; m < innerinner.Count; m++)
                        {
                            per.descList.Add(innerinner[m]);
                        }
                        perList.Add(per);
                    }
                    else if (innerinner[0] == ELMPer_Type.ClickBtn.ToString() && innerinner.Count >= 4)
                    {
                        // ClickBtn keeps two values, desc2 and desc3, and gets no descList here.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.ClickBtn;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        per.desc3 = innerinner[3];

                        perList.Add(per);
                    }
                    else if (innerinner[0] == ELMPer_Type.SetMeshQue.ToString() && innerinner.Count >= 5)
                    {
                        // SetMeshQue needs five parts, so descList receives at least one value.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.SetMeshQue;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        per.desc3 = innerinner[3];
                        if (per.descList == null)
                        {
                            per.descList = MemoryManage.Create<List<string>>(new List<string>());
                        }
                        for (int m = 4; m < innerinner.Count; m++)
                        {
                            per.descList.Add(innerinner[m]);
                        }
                        perList.Add(per);
                    }
                    else if (innerinner[0] == ELMPer_Type.ZhuChengCamera.ToString() && innerinner.Count >= 3)
                    {
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.ZhuChengCamera;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        perList.Add(per);

                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance ZhuChengCamera is err id" + row);
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.FightCameraDefault.ToString() && innerinner.Count >= 4)
                    {
                        // FightCameraDefault keeps desc2 and desc3; only an empty desc2 is
                        // reported.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.FightCameraDefault;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        per.desc3 = innerinner[3];
                        perList.Add(per);

                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance FightCameraDefault is err id" + row);
                        }
                    }
                    else if (innerinner[0] == ELMPer_Type.AllChargeBtnEnable.ToString() && innerinner.Count >= 3)
                    {
                        // The three charge-button types share one layout, name, delay and desc2,
                        // and none of them checks for an empty value.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.AllChargeBtnEnable;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        perList.Add(per);
                    }
                    else if (innerinner[0] == ELMPer_Type.HeroChargeBtn.ToString() && innerinner.Count >= 3)
                    {
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.HeroChargeBtn;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        perList.Add(per);
                    }
                    else if (innerinner[0] == ELMPer_Type.SBChargeBtn.ToString() && innerinner.Count >= 3)
                    {
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.SBChargeBtn;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        perList.Add(per);
                    }
                    else if (innerinner[0] == ELMPer_Type.BattleRetreat.ToString() && innerinner.Count >= 2)
                    {
                        // BattleRetreat carries only a delay, so desc2 and desc3 stay at their
                        // defaults.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.BattleRetreat;
                        per.delayTime = float.Parse(innerinner[1]);
                        perList.Add(per);
                    }
                    else if (innerinner[0] == ELMPer_Type.DirChoiceEnable.ToString() && innerinner.Count >= 3)
                    {
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.DirChoiceEnable;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        perList.Add(per);
                    }
                    else if (innerinner[0] == ELMPer_Type.SetSpecialObj.ToString() && innerinner.Count >= 5)
                    {
                        // SetSpecialObj uses the desc2, desc3 and descList layout from index 4,
                        // like SetMeshQue.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.SetSpecialObj;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];
                        per.desc3 = innerinner[3];
                        if (per.descList == null)
                        {
                            per.descList = MemoryManage.Create<List<string>>(new List<string>());
                        }
                        for (int m = 4; m < innerinner.Count; m++)
                        {
                            per.descList.Add(innerinner[m]);
                        }
                        perList.Add(per);
                    }
                    else if (innerinner[0] == ELMPer_Type.Other.ToString() && innerinner.Count >= 4)
                    {
                        // Other re-joins every part from index 3 on into desc3 exactly as Mask
                        // does, while also keeping them one by one in descList.
                        var per = MemoryManage.Create<LM_Performance>(new LM_Performance());
                        per.type = ELMPer_Type.Other;
                        per.delayTime = float.Parse(innerinner[1]);
                        per.desc2 = innerinner[2];

                        if (per.descList == null)
                        {
                            per.descList = MemoryManage.Create<List<string>>(new List<string>());
                        }
                        for (int m = 3; m < innerinner.Count; m++)
                        {
                            if (m == innerinner.Count - 1)
                            {
                                per.desc3 = per.desc3 + innerinner[m];
                            }
                            else
                            {
                                per.desc3 = per.desc3 + innerinner[m] + ":";
                            }
                            per.descList.Add(innerinner[m]);
                        }
                        perList.Add(per);
                        if (per.desc2 == string.Empty)
                        {
                            CLog.LogError("LessonInfo Performance Other is err id" + (row));
                        }
                    }
                    else
                    {
                        // Reached for an unknown name and also for a known name with too few
                        // parts; the raw entry text is logged along with ID and SubID, and parsing
                        // continues with the next entry.
                        CLog.LogError("LessonInfo Performance new event is error" + ID + " " + SubID + " " + innerjuhao);
                    }

                }

            }
        }


        //增加道具结算
        if (Props != string.Empty && Props != "-1")
        {
            var inner = MemoryManage.Create<List<string>>(new List<string>());
            ParseString.ParseToken(Props, ";", inner);
            for (int i = 0; i < inner.Count; i++)
            {
                string innerjuhao = inner[i];
                var innerinner = MemoryManage.Create<List<string>>(new List<string>());
                ParseString.ParseToken(innerjuhao, ":", innerinner);
                if (innerinner.Count > 0)
                {
                    if (innerinner.Count >= 2)
                    {
                        ELMProp_Type type = (ELMProp_Type)(Enum.Parse(typeof(ELMProp_Type), innerinner[0]));
                        // A repeated prop type overwrites the earlier value instead of failing on
                        // Add, so "A:1;A:2" leaves "2" for A.
                        if (PropsDict.ContainsKey(type))
                        {
                            PropsDict[type] = innerinner[1];
                        }
                        else
                        {
                            PropsDict.Add(type, innerinner[1]);
                        }
                    }
                }
            }
        }

        // Three fixed keywords come first, and any other name must parse as an ELMACon_Type or
        // Enum.Parse throws.
        if (AddCondition != string.Empty && AddCondition != "-1")
        {
            var inner = MemoryManage.Create<List<string>>(new List<string>());
            ParseString.ParseToken(AddCondition, ";", inner);
            for (int i = 0; i < inner.Count; i++)
            {
                string innerjuhao = inner[i];
                var innerinner = MemoryManage.Create<List<string>>(new List<string>());
                ParseString.ParseToken(innerjuhao, ":", innerinner);
                if (innerinner.Count > 0)
                {
                    if (innerinner[0] == "Skip" && innerinner.Count >= 2)
                    {
                        // The skip type is part 1. res and res2 stay empty unless there are at
                        // least four parts, so "Skip:X:1" builds an LM_Skip with two empty
                        // strings.
                        ELMSkip_Type type = (ELMSkip_Type)(Enum.Parse(typeof(ELMSkip_Type), innerinner[1]));
                        string res = string.Empty;
                        string res2 = string.Empty;
                        if (innerinner.Count >= 4)
                        {
                            res = innerinner[2];
                            res2 = innerinner[3];
                        }
                        skips.Add(MemoryManage.Create<LM_Skip>(new LM_Skip(type, res, res2)));
                    }
                    else if (innerinner[0] == "IDFinish" && innerinner.Count >= 3)
                    {
                        // finishType is set on every row that has this entry, but
                        // LessonFinish.dict gets one entry per ID: the first row to register an ID
                        // wins and later rows with the same ID are ignored.
                        finishType = (ELMIDFinish)(Enum.Parse(typeof(ELMIDFinish), innerinner[1]));
                        if (LessonFinish.dict.ContainsKey(ID) == false)
                        {
                            var finish = MemoryManage.Create<LessonFinish>(new LessonFinish(ID, finishType, innerinner[2]));
                            LessonFinish.dict.Add(ID, finish);
                        }
                    }
                    else if (innerinner[0] == "HuiFu" && innerinner.Count >= 4)
                    {
                        // Enum.Parse throws for an unknown HuiFu type, and int.Parse throws if the
                        // third part is not an integer.
                        huiFuType = (ELMHuiFu_Type)(Enum.Parse(typeof(ELMHuiFu_Type), innerinner[1]));
                        m_huiFuGK = int.Parse(innerinner[2]);
                        m_huiFuTemp = innerinner[3];
                    }
                    else
                    {
                        //非特例的情况下，以onlyid为标准出去，除非不需要id才可以写指引主id
                        ELMACon_Type type = (ELMACon_Type)(Enum.Parse(typeof(ELMACon_Type), innerinner[0]));
                        switch (type)
                        {
                            case ELMACon_Type.None:
                            case ELMACon_Type.GuanQia:
                            case ELMACon_Type.SelGuanQia:
                            case ELMACon_Type.CharLv:
                            case ELMACon_Type.WndShow:
                            case ELMACon_Type.MapID:
                            case ELMACon_Type.PowerFx:
                            case ELMACon_Type.WndHide:
                                // These types need exactly two parts, name and value; for example
                                // "CharLv:10" stores "10" in desc2.
                                if (innerinner.Count != 2)
                                {
                                    CLog.LogError("LessonInfo AddCondition GuanQia is err id" + (row));
                                    // This leaves the whole constructor, so AddCondition entries
                                    // after this one are never parsed. The Performance and Props
                                    // cells were decoded earlier and are not affected.
                                    return;
                                }
                                var innerGuan = MemoryManage.Create<LM_AddCondition>(new LM_AddCondition());
                                innerGuan.type = type;
                                innerGuan.desc2 = (innerinner[1]);
                                aConList.Add(innerGuan);
                                // The condition has already been added, so an empty value only
                                // logs an error.
                                if (innerGuan.desc2 == string.Empty)
                                {
                                    CLog.LogError("LessonInfo AddCondition desc2 is err id" + row);
                                }
                                break;
                            // Max and any other parsed value are logged as an error and not
                            // stored.
                            case ELMACon_Type.Max:
                            default:
                                CLog.LogError("LessonInfo AddCondition new event is error" + (row));
                                break;
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// 填充字段下标
    /// </summary>
    /// <param name="reader"> tab文件类对象</param>
    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        ISubID = reader.ColumnName2Index("SubID");             //指引的子ID 对应zhiyinindex
        ILastZhiyinID = reader.ColumnName2Index("LastZhiyinID");   //前置指引
        INextZhiyinID = reader.ColumnName2Index("NextZhiyinID");   //后续指引
        IHuifuZhiyinID = reader.ColumnName2Index("HuifuZhiyinID");  //恢复指引
        IEventTrigger1 = reader.ColumnName2Index("EventTrigger1");   //触发条件
        IEventTrigger2 = reader.ColumnName2Index("EventTrigger2");   //触发条件
        IEventTrigger3 = reader.ColumnName2Index("EventTrigger3");   //触发条件
        ISubEventTrigger1 = reader.ColumnName2Index("SubEventTrigger1");   //触发条件
        ISubEventTrigger2 = reader.ColumnName2Index("SubEventTrigger2");   //触发条件
        ISubEventTrigger3 = reader.ColumnName2Index("SubEventTrigger3");   //触发条件
        IIsQiangzhi = reader.ColumnName2Index("IsQiangzhi");           //是否强制
        IOperation = reader.ColumnName2Index("Operation");           //允许操作
        I2ndOperation = reader.ColumnName2Index("2ndOperation");   //允许操作
        I3rdOperation = reader.ColumnName2Index("3rdOperation");   //允许操作 无句柄为从ui查找
        IShoushiType = reader.ColumnName2Index("ShoushiType");      //手势类型
        IShoushiX = reader.ColumnName2Index("ShoushiX");     //x坐标
        IShoushiY = reader.ColumnName2Index("ShoushiY");     //y坐标
        ITipsType = reader.ColumnName2Index("TipsType"); // 文字提示类型
        ITipsNote = reader.ColumnName2Index("TipsNote");        //文字提示内容
        ITipAnchor = reader.ColumnName2Index("TipAnchor");   //显示方向
        ITipPos = reader.ColumnName2Index("TipPos");        //坐标
        IMusicTishi = reader.ColumnName2Index("MusicTishi");          //声音提示
        IAddCondition = reader.ColumnName2Index("AddCondition");       //增加额外条件
        IPerformance = reader.ColumnName2Index("Performance");       //附加表现
        IProps = reader.ColumnName2Index("Props");  //道具

        // The column name is "IsHuifu", spelled differently from the field IIsHuiFu.
        IIsHuiFu = reader.ColumnName2Index("IsHuifu"); //恢复
    }

    /// <summary>
    /// When EventTrigger1 equals ELMTri_Type.OtherTrigger, EventTrigger2 is parsed as the count
    /// (for example "3" gives 3, and non-numeric text throws); in every other case the count is 1.
    /// </summary>
    public int loopNum()
    {
        if (EventTrigger1 == (int)ELMTri_Type.OtherTrigger)
        {
            return int.Parse(EventTrigger2);
        }
        return 1;
    }

    /// <summary>
    /// 找对话ID
    /// </summary>
    public string GetDuiHuaID()
    {
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == ELMPer_Type.DuiHua)
            {
                return perList[i].desc3;
            }
        }
        return "-1";
    }

    /// <summary>
    /// Parses the first descList value of the first DuiHua entry that has one, which is the fifth
    /// part of that entry; it returns -1 when there is none and throws if the value is not an
    /// integer.
    /// </summary>
    public int GetDuiHuaTypeID()
    {
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == ELMPer_Type.DuiHua && perList[i].descList.Count > 0)
            {
                return int.Parse(perList[i].descList[0]);
            }
        }
        return -1;
    }
    /// <summary>
    /// 找状态
    /// </summary>
    public int GetEnterStateID()
    {
        var str = GetPerDesc2(ELMPer_Type.EnterState);
        if (str != string.Empty)
        {
            return int.Parse(str);
        }
        return -1;
    }

    /// <summary>
    /// 找幻阵
    /// </summary>
    public int GetHuanZhenID()
    {
        var str = GetPerDesc2(ELMPer_Type.HuanZhen);
        if (str != string.Empty)
        {
            return int.Parse(str);
        }
        return -1;
    }


    /// <summary>
    /// Only the first entry of the type counts; for later entries of the same type, use
    /// GetTypeDesc2 with an index.
    /// </summary>
    public string GetPerDesc2(ELMPer_Type type)
    {
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == type)
            {
                return perList[i].desc2;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// First entry of the type only; returns empty when the row has none.
    /// </summary>
    public string GetPerDesc3(ELMPer_Type type)
    {
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == type)
            {
                return perList[i].desc3;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// Returns the count of the first entry's descList and a new array copy of it, or 0 with strs
    /// set to null when the type is absent, so callers must check the count before using strs.
    /// </summary>
    public int GetPerDListCount(ELMPer_Type type, out string[] strs)
    {
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == type)
            {
                strs = perList[i].descList.ToArray();
                return perList[i].descList.Count;
            }
        }
        strs = null;
        return 0;
    }

    /// <summary>
    /// Counts AddHero entries; callers can then step index from 0 up to this count in GetAddHeroID.
    /// </summary>
    public int GetAddHeroCount()
    {
        int n = 0;
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == ELMPer_Type.AddHero)
            {
                n++;
            }
        }
        return n;
    }

    /// <summary>
    /// index counts only AddHero entries: with perList [AddHero(7,1), StopFight, AddHero(9,2)],
    /// index 1 gives heroID 9 and posId 2. It returns 1 when found, and -1 with both outs set to -1
    /// when out of range.
    /// </summary>
    public int GetAddHeroID(int index, out int heroID, out int posId)
    {
        int n = 0;
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == ELMPer_Type.AddHero)
            {
                if (index == n)
                {
                    heroID = int.Parse(perList[i].desc2);
                    posId = int.Parse(perList[i].desc3);
                    return 1;
                }
                n++;
            }
        }
        heroID = -1;
        posId = -1;
        return -1;
    }

    /// <summary>
    /// Counts AddPaiZu entries for use with GetAddPaiZuID.
    /// </summary>
    public int GetAddPaiZuCount()
    {
        int n = 0;
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == ELMPer_Type.AddPaiZu)
            {
                n++;
            }
        }
        return n;
    }

    /// <summary>
    /// Same index counting as GetAddHeroID, but only desc2 is parsed, into heroID.
    /// </summary>
    public int GetAddPaiZuID(int index, out int heroID)
    {
        int n = 0;
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == ELMPer_Type.AddPaiZu)
            {
                if (index == n)
                {
                    heroID = int.Parse(perList[i].desc2);
                    return 1;
                }
                n++;
            }
        }
        heroID = -1;
        return -1;
    }

    /// <summary>
    /// Counts the entries of any one performance type, giving the valid index range for the
    /// index-based getters below.
    /// </summary>
    public int GetTypeCount(ELMPer_Type type)
    {
        int n = 0;
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == type)
            {
                n++;
            }
        }
        return n;
    }

    /// <summary>
    /// 找ui的面板名字
    /// </summary>
    public int GetTypeDesc2(ELMPer_Type type, int index, out string dc)
    {
        int n = 0;
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == type)
            {
                if (index == n)
                {
                    dc = perList[i].desc2;
                    return 1;
                }
                n++;
            }
        }
        dc = string.Empty;
        return -1;
    }

    /// <summary>
    /// Same as GetTypeDesc2 but yields desc3.
    /// </summary>
    public int GetTypeDesc3(ELMPer_Type type, int index, out string dc)
    {
        int n = 0;
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == type)
            {
                if (index == n)
                {
                    dc = perList[i].desc3;
                    return 1;
                }
                n++;
            }
        }
        dc = string.Empty;
        return -1;
    }

    /// <summary>
    /// Returns the entry's own descList object rather than a copy, so changes made by the caller
    /// affect this LessonInfo; it returns null when no entry has that index.
    /// </summary>
    public List<string> GetTypePerListInfo(ELMPer_Type type, int index)
    {
        int n = 0;
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == type)
            {
                if (index == n)
                {
                    return perList[i].descList;
                }
                n++;
            }
        }
        return null;
    }

    /// <summary>
    /// Count of descList for the index-th entry of the type, or 0 when there is no such entry.
    /// </summary>
    public int GetTypePerListCount(ELMPer_Type type, int index)
    {
        int n = 0;
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == type)
            {
                if (index == n)
                {
                    return perList[i].descList.Count;
                }
                n++;
            }
        }
        return 0;
    }

    /// <summary>
    /// subid is bounds-checked against descList; an out-of-range subid or a missing entry gives an
    /// empty string.
    /// </summary>
    public string GetTypePerListStr(ELMPer_Type type, int index, int subid)
    {
        int n = 0;
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == type)
            {
                if (index == n)
                {
                    if (subid >= 0 && subid < perList[i].descList.Count)
                    {
                        return perList[i].descList[subid];
                    }
                }
                n++;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取拖动卡牌id
    /// </summary>
    public int GetDragWJKaZu()
    {
        if (Operation == (int)ELMOpt_Type.DragWJKaZu)//拖动卡牌
        {
            int pos = this.Operation3rd.LastIndexOf("Hero_");
            if (pos == -1)
            {
                CLog.LogError("LessonInfo Operation ELMOPT_DragWJKaZu is err id " + ID + " " + SubID);
            }
            else
            {
                string str = this.Operation3rd.Substring(pos + 5);
                int a = int.Parse(str);
                return a;
            }
        }
        return -1;
    }

    /// <summary>
    /// 额外条件查找
    /// </summary>
    public string GetAConDesc2(ELMACon_Type type)
    {
        for (int i = 0; i < this.aConList.Count; i++)
        {
            if (this.aConList[i].type == type)
            {
                return this.aConList[i].desc2;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// Reads desc3, which the constructor never assigns for conditions, so the result is whatever
    /// LM_AddCondition holds by default.
    /// </summary>
    public string GetAConDesc3(ELMACon_Type type)
    {
        for (int i = 0; i < this.aConList.Count; i++)
        {
            if (this.aConList[i].type == type)
            {
                return this.aConList[i].desc3;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取跳转
    /// </summary>
    public void GetSkipID(ELMSkip_Type type, out int ID, out int subID)
    {
        ID = -1;
        subID = -1;
        for (int i = 0; i < this.skips.Count; i++)
        {
            if (this.skips[i].skipType == type)
            {
                // Three characters is the shortest text of the form "a|b".
                if (this.skips[i].skipID.Length >= 3)
                {
                    var listtmp = MemoryManage.Create<List<string>>(new List<string>());
                    // Splitting uses QY2LessonManager.ParseToken here, not ParseString as in the
                    // constructor.
                    QY2LessonManager.ParseToken(this.skips[i].skipID, "|", listtmp);
                    if (listtmp.Count == 2)
                    {
                        ID = int.Parse(listtmp[0]);
                        subID = int.Parse(listtmp[1]);
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// First skip of the type, or null when the row has none, so callers must check for null.
    /// </summary>
    public LM_Skip GetLM_Skip(ELMSkip_Type type)
    {
        for (int i = 0; i < this.skips.Count; i++)
        {
            if (this.skips[i].skipType == type)
            {
                return this.skips[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Reads skipDesc of the first WJHuHuan skip that splits on '|' into two integers, for example
    /// "2|6" gives start 2 and end 6. When no such skip is found, both stay -1 and a debug message
    /// is logged.
    /// </summary>
    public void GetWJHuHuan(out int start, out int end)
    {
        start = -1;
        end = -1;
        for (int i = 0; i < this.skips.Count; i++)
        {
            if (this.skips[i].skipType == ELMSkip_Type.WJHuHuan)
            {
                // Entries shorter than "a|b", or ones that split into a different number of parts,
                // are passed over and the search goes on to the next skip.
                if (this.skips[i].skipDesc.Length >= 3)
                {
                    var listtmp = MemoryManage.Create<List<string>>(new List<string>());
                    QY2LessonManager.ParseToken(this.skips[i].skipDesc, "|", listtmp);
                    if (listtmp.Count == 2)
                    {
                        start = int.Parse(listtmp[0]);
                        end = int.Parse(listtmp[1]);
                        return;
                    }
                }
            }
        }
        if (start == -1 || end == -1 || start >= end)
        {
            CLog.LogDebug("GetWJHuHuan start >= end is err " + this.ID + " " + this.SubID);
        }
    }
    /// <summary>
    /// True when any StopFight entry was decoded, whatever its delay.
    /// </summary>
    public bool IsStopFight()
    {
        for (int i = 0; i < perList.Count; i++)
        {
            if (perList[i].type == ELMPer_Type.StopFight)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the value from the Props cell for that prop type, or "-1" when the row did not list
    /// it, which is the same text the cell uses for having no props.
    /// </summary>
    public string GetPropInfo(ELMProp_Type id)
    {
        if (PropsDict.ContainsKey(id))
        {
            return PropsDict[id];
        }
        return "-1";
    }
}
