/*
 * Holds one row of the skill table as an immutable record plus links to other tables.
 * FillFieldIndex first maps column names to column positions in static fields shared by every row.
 * The constructor then reads one row through those positions, keeps the raw ids and resolves
 * effect ids at once. BuildLinks must run afterwards to turn trigger, audio, box and death-audio
 * ids into objects from their own tables, and it may reset the skill type. conStr joins column
 * positions, raw values and linked objects into one StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// 该类型特指在技能表中配置的信息,不代表技能效果运行实例
/// </summary>
public class Skill
{
    /// <summary>
    /// Raw AddSkillID column value; BuildLinks checks it only for JiaQiang skills.
    /// </summary>
    public readonly int AddSkillID;
    #region field list
    /// <summary>
    /// Holds only the positive TakeBox column values, kept in column order.
    /// </summary>
    private readonly int[] TakeBoxIDs;
    /// <summary>
    /// Has one slot per AddTakeBox column (one here) and keeps raw values, zeros included; static
    /// initializers have already run, so IAddTakeBox.Length is set.
    /// </summary>
    private readonly int[] AddTakeBoxID = PrivaLix.Create<int[]>(new int[IAddTakeBox.Length]);
    /// <summary>
    /// Null until BuildLinks fills it with one lookup per TakeBoxIDs entry, in the same order.
    /// </summary>
    public SkillBoxInfo[] TakeBoxObjs;
    /// <summary>
    /// Holds only the AddTakeBox ids of 1 or more that resolve to a non-null SkillBoxInfo.
    /// </summary>
    public SkillBoxInfo[] AddTakeBoxObj;
    /// <summary>
    /// These static column positions are shared by all rows and stay at the default zero until
    /// FillFieldIndex sets them.
    /// </summary>
    internal static short IID;
    internal static short IIsLvUp;
    internal static short ISkillName;
    internal static short ISkillNote;
    internal static short ISkillNoteMin;
    internal static short ISkillType;   //技能的种类
    internal static short IRangeCanshu01; //范围的参数1
    internal static short IAtkTime;
    internal static short ISuperSkillWeight;
    internal static short IZhandouli;
    internal static short IZhandouliAdd;
    internal static short IIcon;
    internal static short IYinchangTime;
    internal static short ISkillTriggerID;
    internal static short INengliangzhi;
    internal static short IArmyDeadAudio;
    internal static short IArmyDeadType;
    internal static short IShifaAudioFx;
    internal static short IChufaAudioFx;
    internal static short IAddSkillTriggerID;
    internal static short IAddSkillID;

    private int m_id;
    /// <summary>
    /// BuildLinks may later change this to SkillType.None.
    /// </summary>
    private SkillType m_SkillType;
    private string m_Icon;
    public readonly bool IsLvUp;    //是否可升级
    public readonly float ZhandouliAdd;
    private string _name;
    private int _MaxLv;

    //音效
    public AudioFxInfo ShifaAudioFxObj;
    public AudioFxInfo ChufaAudioFxObj;
    /// <summary>
    /// A raw audio id; BuildLinks links it only when it is above zero.
    /// </summary>
    private int ShifaAudioFx;
    private int ChufaAudioFx;

    /// <summary>
    /// Stored in seconds; the constructor divides the table's value by 1000.
    /// </summary>
    private float m_AtkTime;
    private int m_Zhandouli;
    private short m_SuperSkillWeight;
    public readonly short RangeCanshu01;
    public readonly string SkillNoteMin;
    public readonly string SkillNote;
    public readonly float YinchangTime;
    public readonly DieEffect ArmyDeadType;
    public readonly int ArmyDeadAudio;
    public DeadAudioInfo ArmyDeadAudioObj;
    public readonly short Nengliangzhi;

    private readonly int SkillTriggerID;
    private readonly int AddSkillTriggerID;

    /// <summary>
    /// Set by BuildLinks only when SkillTriggerID is above zero, otherwise left null.
    /// </summary>
    private SkillTriggerInfo _SkillTrigger;
    public SkillTriggerInfo AddSkillTrigger;

    /// <summary>
    /// Resolved in the constructor, so it can hold from zero to six effects, in column order, with
    /// non-positive column values skipped.
    /// </summary>
    public readonly SkillEffect[] TakeEffects;
    public readonly SkillEffect[] AddTakeEffects;
    #endregion

    #region  filed indexer
    /// <summary>
    /// Each array's length fixes how many numbered columns are looked up, e.g. length 6 gives
    /// TakeEffect1 to TakeEffect6.
    /// </summary>
    internal static short[] ITakeEffect = PrivaLix.Create<short[]>(new short[6]);
    internal static short[] IAddTakeEffect = PrivaLix.Create<short[]>(new short[2]);
    internal static short[] ITakeBox = PrivaLix.Create<short[]>(new short[3]);
    internal static short[] IAddTakeBox = PrivaLix.Create<short[]>(new short[1]);
    /// <summary>
    /// Must run before any Skill is built, because the constructor reads every value through the
    /// positions stored here.
    /// </summary>
    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        ISkillName = reader.ColumnName2Index("SkillName");
        ISkillType = reader.ColumnName2Index("SkillType");
        IRangeCanshu01 = reader.ColumnName2Index("RangeCanshu01");
        IIcon = reader.ColumnName2Index("Icon");
        IIsLvUp = reader.ColumnName2Index("IsLvUp");
        IZhandouliAdd = reader.ColumnName2Index("ZhandouliAdd");
        IZhandouli = reader.ColumnName2Index("Zhandouli");
        IAtkTime = reader.ColumnName2Index("AtkTime");
        ISuperSkillWeight = reader.ColumnName2Index("SuperSkillWeight");
        ISkillNote = reader.ColumnName2Index("SkillNote");
        ISkillNoteMin = reader.ColumnName2Index("SkillNoteMin");
        IYinchangTime = reader.ColumnName2Index("YinchangTime");
        ISkillTriggerID = reader.ColumnName2Index("SkillTriggerID");
        INengliangzhi = reader.ColumnName2Index("Nengliangzhi");
        IAddSkillTriggerID = reader.ColumnName2Index("AddSkillTriggerID");
        IArmyDeadAudio = reader.ColumnName2Index("ArmyDeadAudio");
        IArmyDeadType = reader.ColumnName2Index("ArmyDeadType");

        for (int i = 0; i < ITakeEffect.Length; i++)
        {
            // Column suffixes start at 1, so i = 0 looks up "TakeEffect1".
            string name = (i + 1).ToString();
            ITakeEffect[i] = reader.ColumnName2Index("TakeEffect" + name);
        }
        for (int i = 0; i < IAddTakeEffect.Length; i++)
        {
            string name = (i + 1).ToString();
            IAddTakeEffect[i] = reader.ColumnName2Index("AddTakeEffect" + name);
        }
        for (int i = 0; i < IAddTakeBox.Length; i++)
        {
            string name = (i + 1).ToString();
            IAddTakeBox[i] = reader.ColumnName2Index("AddTakeBox" + name);
        }
        for (int i = 0; i < ITakeBox.Length; i++)
        {
            string name = (i + 1).ToString();
            ITakeBox[i] = reader.ColumnName2Index("TakeBox" + name);
        }
        IShifaAudioFx = reader.ColumnName2Index("ShifaAudioFx");
        IChufaAudioFx = reader.ColumnName2Index("ChufaAudioFx");
        IAddSkillID = reader.ColumnName2Index("AddSkillID");
    }
    #endregion

    /// <summary>
    /// Reads one table row through the static column positions; effect ids are resolved at once
    /// through sdataSkill, while other ids wait for BuildLinks.
    /// </summary>
    public Skill(SData_Skill sdataSkill, ITabReader reader, int row)
    {
        this.m_id = reader.GetI32(Skill.IID, row);
        this._name = reader.GetS(Skill.ISkillName, row);
        m_Icon = reader.GetS(Skill.IIcon, row);
        ZhandouliAdd = reader.GetI32(Skill.IZhandouliAdd, row);
        m_SuperSkillWeight = reader.GetI16(Skill.ISuperSkillWeight, row);
        m_Zhandouli = reader.GetI32(Skill.IZhandouli, row);
        ShifaAudioFx = reader.GetI32(Skill.IShifaAudioFx, row);
        ChufaAudioFx = reader.GetI32(Skill.IChufaAudioFx, row);
        // The stored number is cast straight to the enum, so any value is accepted here.
        m_SkillType = (SkillType)reader.GetI16(Skill.ISkillType, row);
        RangeCanshu01 = reader.GetI16(Skill.IRangeCanshu01, row);
        // Only a stored 1 counts as true; 0, 2 or -1 all give false.
        IsLvUp = reader.GetI16(Skill.IIsLvUp, row) == 1;
        // For example, a stored 1500 becomes an AtkTime of 1.5.
        m_AtkTime = reader.GetI16(Skill.IAtkTime, row) / 1000f;
        SkillNote = reader.GetS(Skill.ISkillNote, row);
        SkillNoteMin = reader.GetS(Skill.ISkillNoteMin, row);
        YinchangTime = reader.GetI16(Skill.IYinchangTime, row) / 1000f;
        ArmyDeadType = (DieEffect)reader.GetI16(Skill.IArmyDeadType, row);
        ArmyDeadAudio = reader.GetI32(Skill.IArmyDeadAudio, row);
        Nengliangzhi = reader.GetI16(Skill.INengliangzhi, row);
        this.SkillTriggerID = reader.GetI32(Skill.ISkillTriggerID, row);
        this.AddSkillTriggerID = reader.GetI32(Skill.IAddSkillTriggerID, row);
        // One scratch list collects both the take effects and the add effects.
        List<SkillEffect> temp = PrivaLix.Create<List<SkillEffect>>(new List<SkillEffect>());
        // The fixed bound of 6 matches the length of ITakeEffect.
        for (int i = 1; i <= 6; i++)
        {
            int a = reader.GetI32(Skill.ITakeEffect[i - 1], row);
            if (a > 0)
            {
                temp.Add(sdataSkill.GetEffect(a));
            }
        }
        TakeEffects = temp.ToArray();
        // ToArray has already copied the items, and clearing here keeps the take effects out of
        // AddTakeEffects.
        temp.Clear();
        for (int i = 1; i <= Skill.IAddTakeEffect.Length; i++)
        {
            int a = reader.GetI32(Skill.IAddTakeEffect[i - 1], row);
            if (a > 0)
            {
                temp.Add(sdataSkill.GetEffect(a));
            }
        }
        AddTakeEffects = temp.ToArray();
        //加成技能盾牌集
        for (int i = 1; i <= Skill.IAddTakeBox.Length; i++)
        {
            // Zeros are kept at this point and filtered out later in BuildLinks.
            AddTakeBoxID[i - 1] = reader.GetI32(Skill.IAddTakeBox[i - 1], row);
        }
        //技能盾牌集
        tmpTakeBoxs.Clear();
        // tmpTakeBoxs is an instance list that field initializers create before this body runs, so
        // it can be cleared and reused here; the bound of 3 matches ITakeBox.
        for (int i = 1; i <= 3; i++)
        {
            int a = reader.GetI32(Skill.ITakeBox[i - 1], row);
            if (a > 0)
            {
                tmpTakeBoxs.Add(a);
            }
        }
        TakeBoxIDs = tmpTakeBoxs.ToArray();
        AddSkillID = reader.GetI32(Skill.IAddSkillID, row);
    }
    #region property list
    public int id { get { return m_id; } }
    public SkillType SkillType { get { return m_SkillType; } }
    public string Icon { get { return m_Icon; } }
    public string Name { get { return _name; } }
    /// <summary>
    /// True only for the three Shoudong skill types.
    /// </summary>
    public bool IsShouDong
    {
        get
        {
            return this.m_SkillType == SkillType.ShoudongDefault || this.m_SkillType == SkillType.ShoudongUserRange
                || this.m_SkillType == SkillType.Shoudong360;
        }
    }
    /// <summary>
    /// Replaces raw ids with objects from the SData singletons, so those tables must already hold
    /// their rows; ids of zero or less leave their links unset.
    /// </summary>
    public void BuildLinks()
    {
        if (SkillTriggerID > 0)
        {
            _SkillTrigger = SData_SkillTrigger.Single.Get(SkillTriggerID);
        }
        if (this.AddSkillTriggerID > 0)
        {
            this.AddSkillTrigger = SData_SkillTrigger.Single.Get(this.AddSkillTriggerID);
        }
        if (this.ShifaAudioFx > 0)
        {
            this.ShifaAudioFxObj = SData_AudioFx.Single.Get(this.ShifaAudioFx);
        }
        if (this.ChufaAudioFx > 0)
        {
            this.ChufaAudioFxObj = SData_AudioFx.Single.Get(this.ChufaAudioFx);
        }
        // tempBoxs is reused, and after this call it holds the same boxes as AddTakeBoxObj.
        tempBoxs.Clear();
        foreach (int one in AddTakeBoxID)
        {
            if (one<1)
            {
                continue;
            }
            SkillBoxInfo info = SData_SkillBox.Single.Get(one);
            if (info==null)
            {
                continue;
            }
            tempBoxs.Add(info);
        }
        // ToArray copies the list, so a later BuildLinks that clears tempBoxs leaves this array
        // unchanged.
        AddTakeBoxObj = tempBoxs.ToArray();
        int cnt = this.TakeBoxIDs.Length;
        TakeBoxObjs = PrivaLix.Create<SkillBoxInfo[]>(new SkillBoxInfo[cnt]);
        // These entries are not checked for null, so an id the box table lacks leaves a null slot.
        for (int i = 0; i < cnt; ++i)
            TakeBoxObjs[i] = SData_SkillBox.Single.Get(this.TakeBoxIDs[i]);
        if (ArmyDeadAudio>0)
        {
            ArmyDeadAudioObj = SData_DeadAudio.Single.Get(ArmyDeadAudio);
        }
        if (SkillType== SkillType.JiaQiang)
        {
            // For JiaQiang skills, an AddSkillID below 1 is an error and the type becomes None; 1
            // to 19 is accepted without a lookup; 20 or more must exist in the skill table,
            // otherwise the type also becomes None. For example, 0 gives None, 5 is kept, and a
            // missing 1001 gives None.
            if (AddSkillID < 20)
            {
                if (AddSkillID < 1)
                {
                    CLog.LogError(string.Format("AddSkillID非法 skillid:{0}", id));
                    m_SkillType = SkillType.None;
                }
            }
            else if (SData_Skill.Single.Get(AddSkillID) == null)
            {
                CLog.LogDebug(string.Format("AddSkillID非法 skillid:{0}", id));
                m_SkillType = SkillType.None;
            }
        }
    }
    public int MaxLv { get { return _MaxLv; } }
    public short SuperSkillWeight { get { return m_SuperSkillWeight; } }
    public float AtkTime { get { return m_AtkTime; } }
    public int Zhandouli { get { return m_Zhandouli; } }
    public SkillTriggerInfo SkillTrigger { get { return _SkillTrigger; } }

    //是否有活动范围
    public bool HasShape
    {
        // Returns true as soon as any take effect has a Shape range; with no effects it returns
        // false.
        get
        {
            foreach (var eff in TakeEffects)
            {
                if (eff.SkillRange.RangeType == RangeTypeEnum.Shape)
                    return true;
            }

            return false;
        }
    }
    #endregion

    #region function list
    /// <summary>
    /// The index starts at 1, so index 1 returns TakeEffects[0], while 0 or any value above Length
    /// returns null.
    /// </summary>
    public SkillEffect GetTakeEffect(int index)
    {
        if (TakeEffects != null && index >= 1 && index <= TakeEffects.Length)
        {
            return TakeEffects[index - 1];
        }
        return null;
    }

    /// <summary>
    /// Returns 0 when TakeEffects is null.
    /// </summary>
    public int GetTakeEffectsCount()
    {
        if (TakeEffects != null)
        {
            return TakeEffects.Length;
        }
        return 0;
    }
    /// <summary>
    /// Scratch lists reused by the constructor and by BuildLinks, one pair for each Skill.
    /// </summary>
    private List<int> tmpTakeBoxs = PrivaLix.Create<List<int>>(new List<int>());
    private List<SkillBoxInfo> tempBoxs = PrivaLix.Create<List<SkillBoxInfo>>(new List<SkillBoxInfo>());
    /// <summary>
    /// Appends values with no separators, so neighbouring numbers run together, e.g. 12 and then 3
    /// give "123"; TakeBoxObjs is read without a null check, so call this only after BuildLinks.
    /// </summary>
    public StringBuilder conStr()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(IID);
        builder.Append(IIsLvUp);
        builder.Append(ISkillName);
        builder.Append(ISkillNote);
        builder.Append(ISkillNoteMin);
        builder.Append(ISkillType);
        builder.Append(IRangeCanshu01);
        for(int wi=0;wi< (ITakeEffect != null? ITakeEffect.Length:0) ;wi++)
        {
            builder.Append(ITakeEffect[wi]);
        }
        for (int wi = 0; wi < (IAddTakeEffect != null ? IAddTakeEffect.Length : 0); wi++)
        {
            builder.Append(IAddTakeEffect[wi]);
        }
        for (int wi = 0; wi < (ITakeBox != null ? ITakeBox.Length : 0); wi++)
        {
            builder.Append(ITakeBox[wi]);
        }
        builder.Append(IAtkTime);
        builder.Append(ISuperSkillWeight);
        builder.Append(IZhandouli);
        builder.Append(IZhandouliAdd);
        builder.Append(IIcon);
        builder.Append(IYinchangTime);
        builder.Append(ISkillTriggerID);
        builder.Append(INengliangzhi);
        builder.Append(IArmyDeadAudio);
        builder.Append(IArmyDeadType);
        builder.Append(IShifaAudioFx);
        builder.Append(IChufaAudioFx);
        builder.Append(IAddSkillTriggerID);
        builder.Append(IAddSkillID);
        for (int wi = 0; wi < (IAddTakeBox != null ? IAddTakeBox.Length : 0); wi++)
        {
            builder.Append(IAddTakeBox[wi]);
        }

        builder.Append(AddSkillID);
        for (int wi = 0; wi < (TakeBoxIDs != null ? TakeBoxIDs.Length : 0); wi++)
        {
            builder.Append(TakeBoxIDs[wi]);
        }
         for (int wi = 0; wi < (AddTakeBoxID != null ? AddTakeBoxID.Length : 0); wi++)
        {
            builder.Append(AddTakeBoxID[wi]);
        }
        for (int wi = 0; wi < TakeBoxObjs.Length; wi++)
        {
            // Appends the object's ToString text, and a null slot adds nothing.
            builder.Append(TakeBoxObjs[wi]);
        }
        for (int wi = 0; wi < (AddTakeBoxObj != null ? AddTakeBoxObj.Length : 0); wi++)
        {
            builder.Append(AddTakeBoxObj[wi].conStr());
        }
        builder.Append(id);
        builder.Append(SkillType);
        builder.Append(Icon);
        builder.Append(IsLvUp);
        builder.Append(ZhandouliAdd);
        builder.Append(Name);
        builder.Append(IsShouDong);
        // After BuildLinks these are the same boxes as AddTakeBoxObj, so their text appears twice.
        for (int wi = 0; wi < (tempBoxs != null ? tempBoxs.Count : 0); wi++)
        {
            builder.Append(tempBoxs[wi].conStr());
        }
        builder.Append(m_id);
        builder.Append(m_SkillType);
        builder.Append(m_Icon);
        builder.Append(_name);
        builder.Append(MaxLv);
        builder.Append(_MaxLv);
        builder.Append(SuperSkillWeight);
        builder.Append(AtkTime);
        builder.Append(Zhandouli);
        // A missing link adds an empty string, so the output stays aligned in the order of the
        // other parts.
        if (ShifaAudioFxObj != null)
            builder.Append(ShifaAudioFxObj.conStr());
        else
            builder.Append(string.Empty);
        if (ChufaAudioFxObj != null)
            builder.Append(ChufaAudioFxObj.conStr());
        else
            builder.Append(string.Empty);
        builder.Append(ShifaAudioFx);
        builder.Append(ChufaAudioFx);
        builder.Append(m_AtkTime);
        builder.Append(m_Zhandouli);
        builder.Append(m_SuperSkillWeight);
        builder.Append(RangeCanshu01);
        builder.Append(SkillNoteMin);
        builder.Append(SkillNote);
        builder.Append(YinchangTime);
        builder.Append(Nengliangzhi);
        builder.Append(SkillTriggerID);
        builder.Append(AddSkillTriggerID);
        // Appends the trigger object's own text here, and its conStr text follows just below.
        builder.Append(SkillTrigger);
        if (_SkillTrigger != null)
            builder.Append(_SkillTrigger.conStr());
        else
            builder.Append(string.Empty);
        if (AddSkillTrigger != null)
            builder.Append(AddSkillTrigger.conStr());
        else
            builder.Append(string.Empty);
        for (int wi = 0; wi < (TakeEffects != null ? TakeEffects.Length : 0); wi++)
        {
            builder.Append(TakeEffects[wi].conStr());
        }
        for (int wi = 0; wi < (AddTakeEffects != null ? AddTakeEffects.Length : 0); wi++)
        {
            builder.Append(AddTakeEffects[wi].conStr());
        }
        return builder;
    }
    #endregion
}
