/*
 * Holds skill settings as plain field sets. Four small holder classes each build themselves in
 * Parse by passing one data string, a key name and a ref field to a ParseTools helper, once per
 * field. Each holder also has a CopyFrom that assigns another instance's fields one by one. Skill
 * is built from a Data_Skill: it takes over the scalar fields and holder references, and wraps
 * each raw TakeEffects entry in a new SkillEffect that gets the same reader and effectBasic value.
 * BuildLinks then walks those built effects, and SkillWrap exposes the public fields to Lua.
 */
using System.Text;
using System.Linq;
public class SkillTriggerInfo
{
    public SkillTriggerConst TriggerType;    //触发方式
    public byte SkillProperty;    //技能属性
    public int Probability; //发动概率
    public int NoMP; //无量触发概率
    public short TriggerCanshu01;
    public short TriggerCanshu02;
    public short TriggerCanshu03;
    public short TriggerCanshu04;
    public short TriggerCanshu05;
    public short TriggerCanshu06;
    /// <summary>
    /// Every key is read from the same data string on its own, so the calls can run in any order.
    /// The result is always a fresh instance, never null.
    /// </summary>
    public static SkillTriggerInfo Parse(string data) {
        SkillTriggerInfo info = new SkillTriggerInfo();
        ParseTools.ParseEnum(data, "TriggerType", ref info.TriggerType);
        ParseTools.ParseShort(data, "TriggerCanshu01", ref info.TriggerCanshu01);
        ParseTools.ParseShort(data, "TriggerCanshu02", ref info.TriggerCanshu02);
        ParseTools.ParseShort(data, "TriggerCanshu03", ref info.TriggerCanshu03);
        ParseTools.ParseShort(data, "TriggerCanshu04", ref info.TriggerCanshu04);
        ParseTools.ParseShort(data, "TriggerCanshu05", ref info.TriggerCanshu05);
        ParseTools.ParseShort(data, "TriggerCanshu06", ref info.TriggerCanshu06);
        ParseTools.ParseByte(data, "SkillProperty", ref info.SkillProperty);
        ParseTools.ParseInt(data, "Probability", ref info.Probability);
        ParseTools.ParseInt(data, "NoMP", ref info.NoMP);
        return info;
    }
    /// <summary>
    /// Every field here is a value type, so this copies values. Later changes to data do not reach
    /// this object.
    /// </summary>
    public void CopyFrom(SkillTriggerInfo data) {
        TriggerType = data.TriggerType;
        TriggerCanshu01 = data.TriggerCanshu01;
        TriggerCanshu02 = data.TriggerCanshu02;
        TriggerCanshu03 = data.TriggerCanshu03;
        TriggerCanshu04 = data.TriggerCanshu04;
        TriggerCanshu05 = data.TriggerCanshu05;
        TriggerCanshu06 = data.TriggerCanshu06;
        SkillProperty = data.SkillProperty;
        Probability = data.Probability;
        NoMP = data.NoMP;
    }
}
public class SkillBoxInfo {
    public string[] NameBox;
    public string[] BoneForLink;
    public string[] RotateType;
    public string[] LiXinType;
    public float[] Angle;
    public int[] TriggerTime;
    public int[] TriggerTime2;
    public int[] AliveTime;
    public float[] Offset;
    public short[] NeedLv;
    /// <summary>
    /// Offset and Angle are read as float arrays, the three time arrays through the float-to-int
    /// helper, and NeedLv as shorts. Nothing here checks that the ten arrays have matching lengths.
    /// </summary>
    public static SkillBoxInfo Parse(string data) {
        SkillBoxInfo info = new SkillBoxInfo();
        ParseTools.ParseStringArray(data, "NameBox", ref info.NameBox);
        ParseTools.ParseStringArray(data, "BoneForLink", ref info.BoneForLink);
        ParseTools.ParseStringArray(data, "RotateType", ref info.RotateType);
        ParseTools.ParseStringArray(data, "LiXinType", ref info.LiXinType);
        ParseTools.ParseFloatArray(data, "Offset", ref info.Offset);
        ParseTools.ParseFloatArray(data, "Angle", ref info.Angle);
        ParseTools.ParseFloatToIntArray(data, "TriggerTime", ref info.TriggerTime);
        ParseTools.ParseFloatToIntArray(data, "TriggerTime2", ref info.TriggerTime2);
        ParseTools.ParseFloatToIntArray(data, "AliveTime", ref info.AliveTime);
        ParseTools.ParseShortArray(data, "NeedLv", ref info.NeedLv);
        return info;
    }

    /// <summary>
    /// Unlike the other CopyFrom methods, this copies array references. Both instances then share
    /// the same arrays, and an element written through one is seen through the other.
    /// </summary>
    public void CopyFrom(SkillBoxInfo data) {
        NameBox = data.NameBox;
        BoneForLink = data.BoneForLink;
        RotateType = data.RotateType;
        LiXinType = data.LiXinType;
        TriggerTime = data.TriggerTime;
        TriggerTime2 = data.TriggerTime2;
        AliveTime = data.AliveTime;
        Offset = data.Offset;
        Angle = data.Angle;
        NeedLv = data.NeedLv;
    }
}
public class DeadAudioInfo
{
    public int DeadAudio1;
    public int DeadAudio2;
    public int DeadAudio3;
    public int DeadAudio4;
    /// <summary>
    /// Reads four int keys, DeadAudio1 to DeadAudio4, each on its own from the same string.
    /// </summary>
    public static DeadAudioInfo Parse(string data) {
        DeadAudioInfo info = new DeadAudioInfo();
        ParseTools.ParseInt(data, "DeadAudio1",ref info.DeadAudio1);
        ParseTools.ParseInt(data, "DeadAudio2", ref info.DeadAudio2);
        ParseTools.ParseInt(data, "DeadAudio3", ref info.DeadAudio3);
        ParseTools.ParseInt(data, "DeadAudio4", ref info.DeadAudio4);
        return info;
    }

    public void CopyFrom(DeadAudioInfo data) {
        DeadAudio1 = data.DeadAudio1;
        DeadAudio2 = data.DeadAudio2;
        DeadAudio3 = data.DeadAudio3;
        DeadAudio4 = data.DeadAudio4;
    }
}
public class AudioFxInfo
{
    public int Audio1;
    public int Audio2;
    public int Audio3;
    /// <summary>
    /// Same pattern as DeadAudioInfo.Parse with three int keys.
    /// </summary>
    public static AudioFxInfo Parse(string data) {
        AudioFxInfo info = new AudioFxInfo();
        ParseTools.ParseInt(data, "Audio1", ref info.Audio1);
        ParseTools.ParseInt(data, "Audio2", ref info.Audio2);
        ParseTools.ParseInt(data, "Audio3", ref info.Audio3);
        return info;
    }

    public void CopyFrom(AudioFxInfo data) {
        Audio1 = data.Audio1;
        Audio2 = data.Audio2;
        Audio3 = data.Audio3;
    }
}
public class Skill
{
    public int id;
    public SkillType SkillType;//技能类型
    public string Icon;
    public string Name;
    public bool IsShouDong;
    public int MaxLv;
    public short SuperSkillWeight;// 势姬……
    public float AtkTime;
    public int Zhandouli;
    public SkillTriggerInfo SkillTrigger;
    public SkillEffect[] TakeEffects;
    public bool HasShape;//是否有姿态战斗的表现
    /// <summary>
    /// AddSkillID, TakeBoxObjs, AddTakeEffects, AddTakeBoxObj, IsLvUp and ZhandouliAdd are not set
    /// by either constructor. They keep null, zero or false until assigned after construction.
    /// </summary>
    public int AddSkillID;
    public SkillBoxInfo[] TakeBoxObjs;
    public SkillEffect[] AddTakeEffects;
    public SkillBoxInfo[] AddTakeBoxObj;
    public bool IsLvUp; //是否开启突破
    //新增
    public float ZhandouliAdd;
    public AudioFxInfo ShifaAudioFxObj;
    public AudioFxInfo ChufaAudioFxObj;
    public SkillTriggerInfo AddSkillTrigger;
    public short RangeCanshu01;
    public float YinchangTime;
    public string SkillNoteMin;
    public string SkillNote;
    public DieEffect ArmyDeadType;
    public int ArmyDeadAudio;
    public DeadAudioInfo ArmyDeadAudioObj;
    public short Nengliangzhi;

    public Skill() { }
    /// <summary>
    /// If sData is not a Data_Skill, the as-cast yields null and the first read of data.id throws
    /// NullReferenceException. Reference fields such as SkillTrigger, the two audio holders and
    /// ArmyDeadAudioObj are shared with data, not copied.
    /// </summary>
    public Skill(SData_Skill sData, ITabReader inTabReader,int effectBasic) {
        var data = sData as Data_Skill;
        id = data.id;
        SkillType = data.SkillType;
        Icon = data.Icon;
        Name = data.Name;
        IsShouDong = data.IsShouDong;
        MaxLv = data.MaxLv;
        SuperSkillWeight = data.SuperSkillWeight;
        AtkTime = data.AtkTime;
        Zhandouli = data.Zhandouli;
        SkillTrigger = data.SkillTrigger;
        HasShape = data.HasShape;
        ShifaAudioFxObj = data.ShifaAudioFxObj;
        ChufaAudioFxObj = data.ChufaAudioFxObj;
        AddSkillTrigger = data.AddSkillTrigger;
        RangeCanshu01 = data.RangeCanshu01;
        YinchangTime = data.YinchangTime;
        SkillNoteMin = data.SkillNoteMin;
        SkillNote = data.SkillNote;
        ArmyDeadType = data.ArmyDeadType;
        ArmyDeadAudio = data.ArmyDeadAudio;
        ArmyDeadAudioObj = data.ArmyDeadAudioObj;
        Nengliangzhi = data.Nengliangzhi;
      
        // TakeEffects gets exactly data.TakeEffects.Length slots, and slot i wraps
        // data.TakeEffects[i]. For example, three raw entries give three SkillEffect objects in
        // the same order. An empty source gives an empty array, not null.
        TakeEffects = new SkillEffect[data.TakeEffects.Length];
        for (var i = 0; i < data.TakeEffects.Length; i++) {
            TakeEffects[i] = new SkillEffect(data.TakeEffects[i], inTabReader, effectBasic);
        }
    }
    /// <summary>
    /// Needs TakeEffects to be non-null, which holds after the three-argument constructor but not
    /// after Skill(). AddTakeEffects is checked for null because no constructor fills it.
    /// </summary>
    public void BuildLinks() {
        for (var i = 0; i < TakeEffects.Length; i++) {
            TakeEffects[i].BuildLinks();
        }
        if (AddTakeEffects != null) {
            for (var i = 0; i < AddTakeEffects.Length; i++) {
                AddTakeEffects[i].BuildLinks();
            }
        }
    }
    /// <summary>
    /// There is no bounds check. effectIndex is zero-based, and any value outside 0 to Length-1
    /// throws IndexOutOfRangeException.
    /// </summary>
    public SkillEffect GetTakeEffect(int effectIndex) {
        return TakeEffects[effectIndex];
    }
    /// <summary>
    /// Unlike GetTakeEffect, this accepts a null TakeEffects and reports 0.
    /// </summary>
    public int GetTakeEffectsCount() {
        if (TakeEffects != null) {
            return TakeEffects.Length;
        }
        return 0;
    }
    /// <summary>
    /// Reserves 4096 characters but appends only one line. For id 12 the text is "Id:12
    /// SkillType:", then the formatted enum value, then CRLF.
    /// </summary>
    public StringBuilder conStr() {
        StringBuilder retStr = new StringBuilder(4096);
        retStr.Append(string.Format("Id:{0} SkillType:{1}\r\n", id, SkillType));
        return retStr;
    }
}
