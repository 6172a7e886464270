/*
 * Loads the fight's key/value table once, in the singleton's constructor, and turns it into typed
 * fields. The constructor first copies every row into Data, then reads each field through one of
 * the converters V, I, S, F, IA and SA, which look up the key and parse its text. BuildLinks is a
 * later, separate step that resolves the audio ids into AudioFx rows, and getMd5Str renders the
 * parsed values as one string in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

/// <summary>
/// The fight's constants: the FightKeyValue table holds one Key and its Value a row, and each field
/// below takes the value of the key of its name (a key the table lacks gives 0 or an empty list).
/// Lists are '|'-separated. AvatarMB2HitTime reads the keys "AvatarMB2HitTime_&lt;name&gt;", each a
/// list of hit times in milliseconds.
/// </summary>
public class SData_FightKeyValue : MonoEX.Singleton<SData_FightKeyValue>
{
    /// <summary>
    /// Holds the raw text of every row, Key to Value. It stays filled after construction because
    /// AvatarMB2HitTime reads from it on every call.
    /// </summary>
    Dictionary<string, string> Data = PrivaLix.Create<Dictionary<string, string>>(new Dictionary<string, string>());

    /// <summary>
    /// readonly fields can only be assigned in the constructor, which is why all parsing happens
    /// there.
    /// </summary>
    public readonly int HeroLianzhanNo;
    public readonly float LianzhanTime;
    public readonly float BloodSpan;
    public readonly float Cnu;
    public readonly short Nnu;
    public readonly short NengliangMax;
    public readonly float CTili;
    public readonly float ArmyToArmyDis;
    public readonly float DaobingTonghang;
    public readonly float QiangbingTonghang;
    public readonly float QibingTonghang;
    public readonly float GongbingTonghang;
    public readonly float KaichangGushengTime;
    public readonly short LianzhanNengliangGrowID;
    public readonly short TimeNengliang;
    public readonly short ArmyNoMin;
    public readonly short ArmyNoMax;
    public readonly short CameraSpeed;
    public readonly float LeidaSuofangTime;
    public readonly int LeidaSuofangJuli;
    public readonly float ChetuiTime;
    public readonly short MaxNengliangHuifu;
    public readonly float BattleSpeed;
    public readonly short HeroToHeroNengliang;
    public readonly short HeroToArmyNengliang;
    public readonly short ArmyToHeroNengliang;
    public readonly short ArmyToArmyNengliang;
    public readonly float HpLostNengliang;
    public readonly short LianzhanNumNengliang;
    public readonly short LianzhanNengliang;
    public readonly float DafeiAPercentage;
    public readonly float DafeiBPercentage;
    public readonly float DafeiGaodu;
    public readonly float DafeiYuandu;
    public readonly float DafeiSudu;
    public readonly int[] DafeiQujianMin;
    public readonly int[] DafeiQujianMax;
    public readonly float FanjiStopTime;
    public readonly int ArmyTupoWugong;
    public readonly int ArmyTupoWufang;
    public readonly int ArmyTupoFafang;
    public readonly int ArmyTupoHP;
    public readonly float DuizhuangXishu;
    public readonly short DuizhuangMaxNo;
    public readonly float HeroToHeroDis;
    public readonly float MengjiangTonghang;
    public readonly float YongjiangTonghang;
    public readonly float GongjiangTonghang;
    public readonly float HeroWaitTime;
    public readonly float ArmyWaitTime;
    public readonly float OtherArmyWaitTime;
    public readonly float ZhanqianCameraStop;
    public readonly float ShoudongBianliangYanchi;
    /// <summary>
    /// Unlike their neighbours, these fields are not readonly, so other code can overwrite them
    /// after loading; BuildLinks and getMd5Str use the values present when they run.
    /// </summary>
    public int ZhanqianRoleAudioFx;
    public int ZhanqianAllAudioFx;
    public int ZhanhouAudioFx;
    public int ZhanhouAudioFxMid;
    public int ZhanhouAudioFxMin;
    public readonly float JiesanYanchi;
    public readonly short JiesanJvli;
    public readonly float Cjingshen;
    public readonly int MaxLv;
    public short[] LianzhanNO;
    public int[] LianzhanAudioFx;
    public int[] ShadiAudioFx;
    public int Zhandoulixianshi;
    public readonly float BattleTime;
    public readonly float BattleTimeXianshi;

    /// <summary>
    /// These stay null until BuildLinks runs.
    /// </summary>
    public AudioFxInfo ZhanqianRoleAudioFxObj;
    public AudioFxInfo ZhanqianAllAudioFxObj;
    public AudioFxInfo ZhanhouAudioFxObj;
    public AudioFxInfo ZhanhouAudioFxMidObj;
    public AudioFxInfo ZhanhouAudioFxMinObj;
    public AudioFxInfo[] LianzhanAudioFxObj;
    public AudioFxInfo[] ShadiAudioFxObj;

    public SData_FightKeyValue()
    {
        try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "FightKeyValue");
                // Column positions are looked up by name once, then reused for every row.
                short key = reader.ColumnName2Index("Key");
                short value = reader.ColumnName2Index("Value");
                int rowCount = reader.GetRowCount();
                for (int i = 0; i < rowCount; i++)
                {
                    string k = reader.GetS(key, i);
                    // For a repeated key the first row wins; the later one is logged and skipped.
                    if (Data.ContainsKey(k))
                    {
                        CLog.LogError("FightKeyValue 重复Key:" + k);
                        continue;
                    }
                    Data.Add(k, reader.GetS(value, i));
                }
            }
        }
        catch (Exception e)
        {
            // Load errors are logged here and not rethrown. Rows read before the error stay in
            // Data, and the fields below are still filled, with keys that were never reached
            // giving 0 or an empty array.
            CLog.LogError("装载 FightKeyValue 错误" + e);
        }
        // These conversions run outside the try, so a value that does not parse throws out of the
        // constructor instead of being logged.
        HeroLianzhanNo = I("HeroLianzhanNo");
        LianzhanTime = F("LianzhanTime");
        BloodSpan = F("BloodSpan");
        Cnu = F("Cnu");
        Nnu = S("Nnu");
        NengliangMax = S("NengliangMax");
        CTili = F("CTili");
        ArmyToArmyDis = F("ArmyToArmyDis");
        DaobingTonghang = F("DaobingTonghang");
        QiangbingTonghang = F("QiangbingTonghang");
        QibingTonghang = F("QibingTonghang");
        GongbingTonghang = F("GongbingTonghang");
        KaichangGushengTime = F("KaichangGushengTime");
        LianzhanNengliangGrowID = S("LianzhanNengliangGrowID");
        TimeNengliang = S("TimeNengliang");
        ArmyNoMin = S("ArmyNoMin");
        ArmyNoMax = S("ArmyNoMax");
        CameraSpeed = S("CameraSpeed");
        LeidaSuofangTime = F("LeidaSuofangTime");
        LeidaSuofangJuli = I("LeidaSuofangJuli");
        ChetuiTime = F("ChetuiTime");
        MaxNengliangHuifu = S("MaxNengliangHuifu");
        BattleSpeed = F("BattleSpeed");
        HeroToHeroNengliang = S("HeroToHeroNengliang");
        HeroToArmyNengliang = S("HeroToArmyNengliang");
        ArmyToHeroNengliang = S("ArmyToHeroNengliang");
        ArmyToArmyNengliang = S("ArmyToArmyNengliang");
        HpLostNengliang = F("HpLostNengliang");
        LianzhanNumNengliang = S("LianzhanNumNengliang");
        LianzhanNengliang = S("LianzhanNengliang");
        DafeiAPercentage = F("DafeiAPercentage");
        DafeiBPercentage = F("DafeiBPercentage");
        DafeiGaodu = F("DafeiGaodu");
        DafeiYuandu = F("DafeiYuandu");
        DafeiSudu = F("DafeiSudu");
        DafeiQujianMin = IA("DafeiQujianMin");
        DafeiQujianMax = IA("DafeiQujianMax");
        FanjiStopTime = F("FanjiStopTime");
        ArmyTupoWugong = I("ArmyTupoWugong");
        ArmyTupoWufang = I("ArmyTupoWufang");
        ArmyTupoFafang = I("ArmyTupoFafang");
        ArmyTupoHP = I("ArmyTupoHP");
        DuizhuangXishu = F("DuizhuangXishu");
        DuizhuangMaxNo = S("DuizhuangMaxNo");
        HeroToHeroDis = F("HeroToHeroDis");
        MengjiangTonghang = F("MengjiangTonghang");
        YongjiangTonghang = F("YongjiangTonghang");
        GongjiangTonghang = F("GongjiangTonghang");
        HeroWaitTime = F("HeroWaitTime");
        ArmyWaitTime = F("ArmyWaitTime");
        OtherArmyWaitTime = F("OtherArmyWaitTime");
        ZhanqianCameraStop = F("ZhanqianCameraStop");
        ShoudongBianliangYanchi = F("ShoudongBianliangYanchi");
        ZhanqianRoleAudioFx = I("ZhanqianRoleAudioFx");
        ZhanqianAllAudioFx = I("ZhanqianAllAudioFx");
        ZhanhouAudioFx = I("ZhanhouAudioFx");
        ZhanhouAudioFxMid = I("ZhanhouAudioFxMid");
        ZhanhouAudioFxMin = I("ZhanhouAudioFxMin");
        JiesanYanchi = F("JiesanYanchi");
        JiesanJvli = S("JiesanJvli");
        Cjingshen = F("Cjingshen");
        MaxLv = I("MaxLv");
        LianzhanNO = SA("LianzhanNO");
        LianzhanAudioFx = IA("LianzhanAudioFx");
        ShadiAudioFx = IA("ShadiAudioFx");
        Zhandoulixianshi = I("Zhandoulixianshi");
        BattleTime = F("BattleTime");
        BattleTimeXianshi = F("BattleTimeXianshi");
    }

    /// <summary>
    /// A missing key and an empty cell both yield the empty string, which each converter turns into
    /// its default.
    /// </summary>
    string V(string key)
    {
        string v;
        return Data.TryGetValue(key, out v) ? v : string.Empty;
    }

    /// <summary>
    /// Parses with the invariant culture; a value such as 2.5 or 12a throws FormatException.
    /// </summary>
    int I(string key) { string v = V(key); return v.Length == 0 ? 0 : int.Parse(v, CultureInfo.InvariantCulture); }
    /// <summary>
    /// Parses as int and then casts, so an out-of-range value wraps instead of failing: 40000
    /// becomes -25536 unless overflow checking is on.
    /// </summary>
    short S(string key) { return (short)I(key); }
    /// <summary>
    /// The invariant culture means '0.5' is read with a dot as the decimal point, whatever the
    /// device's language.
    /// </summary>
    float F(string key) { string v = V(key); return v.Length == 0 ? 0f : float.Parse(v, CultureInfo.InvariantCulture); }
    /// <summary>
    /// Splits on '|': '3|5|8' gives {3, 5, 8}, while an empty piece, as in '3||8', throws. The
    /// elements parse with the current culture, unlike I.
    /// </summary>
    int[] IA(string key) { string v = V(key); return v.Length == 0 ? new int[0] : Array.ConvertAll(v.Split('|'), int.Parse); }
    /// <summary>
    /// Works like IA, but each piece must fit a short or short.Parse throws OverflowException.
    /// </summary>
    short[] SA(string key) { string v = V(key); return v.Length == 0 ? new short[0] : Array.ConvertAll(v.Split('|'), short.Parse); }

    public float AvatarMB2HitTime(string name, int index)
    {
        // The key is looked up and split again on every call; nothing is cached.
        int[] times = IA("AvatarMB2HitTime_" + name);
        // Example: with the value '300|650', index 1 gives 650 / 1000 = 0.65 seconds; an unknown
        // name or an index outside 0..1 gives 0.
        return index >= 0 && index < times.Length ? times[index] / 1000f : 0f;
    }

    public float GetHeroTonghangByType(HeroType type)
    {
        switch (type)
        {
            case HeroType.Meng: return MengjiangTonghang;
            case HeroType.Yong: return YongjiangTonghang;
            // Every type other than Meng and Yong gets the Gongjiang value.
            default: return GongjiangTonghang;
        }
    }

    /// <summary>
    /// 0 for a soldier type without a Tonghang key of its own.
    /// </summary>
    public float GetArmyTonghangByType(SoldierType type)
    {
        switch (type)
        {
            case SoldierType.Dao: return DaobingTonghang;
            case SoldierType.Qiang: return QiangbingTonghang;
            case SoldierType.Qi: return QibingTonghang;
            case SoldierType.Gong: return GongbingTonghang;
            default: return 0f;
        }
    }

    /// <summary>
    /// Links the audio ids to the AudioFx table; run once after it is loaded. Unknown ids give null.
    /// </summary>
    public void BuildLinks()
    {
        // Reads the current id fields, so an id changed after this call shows up in the Obj fields
        // only when BuildLinks runs again.
        ZhanqianRoleAudioFxObj = MonoEX.Singleton<SData_AudioFx>.Single.Get(ZhanqianRoleAudioFx);
        ZhanqianAllAudioFxObj = MonoEX.Singleton<SData_AudioFx>.Single.Get(ZhanqianAllAudioFx);
        ZhanhouAudioFxObj = MonoEX.Singleton<SData_AudioFx>.Single.Get(ZhanhouAudioFx);
        ZhanhouAudioFxMidObj = MonoEX.Singleton<SData_AudioFx>.Single.Get(ZhanhouAudioFxMid);
        ZhanhouAudioFxMinObj = MonoEX.Singleton<SData_AudioFx>.Single.Get(ZhanhouAudioFxMin);
        // ConvertAll keeps length and order, so LianzhanAudioFxObj[i] is the row for
        // LianzhanAudioFx[i].
        LianzhanAudioFxObj = Array.ConvertAll(LianzhanAudioFx, id => MonoEX.Singleton<SData_AudioFx>.Single.Get(id));
        ShadiAudioFxObj = Array.ConvertAll(ShadiAudioFx, id => MonoEX.Singleton<SData_AudioFx>.Single.Get(id));
    }

    /// <summary>
    /// Builds the text from the parsed field values only; Data, the Obj fields and the
    /// AvatarMB2HitTime keys do not enter it.
    /// </summary>
    public StringBuilder getMd5Str()
    {
        StringBuilder sb = new StringBuilder();
        // Values are appended with no separator, so the result depends on this exact order:
        // HeroLianzhanNo 3 followed by LianzhanTime 1.5 gives '31.5'. Floats are formatted with
        // the current culture.
        sb.Append(HeroLianzhanNo);
        sb.Append(LianzhanTime);
        sb.Append(BloodSpan);
        sb.Append(Cnu);
        sb.Append(Nnu);
        sb.Append(NengliangMax);
        sb.Append(CTili);
        sb.Append(ArmyToArmyDis);
        sb.Append(DaobingTonghang);
        sb.Append(QiangbingTonghang);
        sb.Append(QibingTonghang);
        sb.Append(GongbingTonghang);
        sb.Append(KaichangGushengTime);
        sb.Append(LianzhanNengliangGrowID);
        sb.Append(TimeNengliang);
        sb.Append(ArmyNoMin);
        sb.Append(ArmyNoMax);
        sb.Append(CameraSpeed);
        sb.Append(LeidaSuofangTime);
        sb.Append(LeidaSuofangJuli);
        sb.Append(ChetuiTime);
        sb.Append(MaxNengliangHuifu);
        sb.Append(BattleSpeed);
        sb.Append(HeroToHeroNengliang);
        sb.Append(HeroToArmyNengliang);
        sb.Append(ArmyToHeroNengliang);
        sb.Append(ArmyToArmyNengliang);
        sb.Append(HpLostNengliang);
        sb.Append(LianzhanNumNengliang);
        sb.Append(LianzhanNengliang);
        sb.Append(DafeiAPercentage);
        sb.Append(DafeiBPercentage);
        sb.Append(DafeiGaodu);
        sb.Append(DafeiYuandu);
        sb.Append(DafeiSudu);
        // Arrays add their elements one after another with no count, so an empty array adds
        // nothing.
        Array.ForEach(DafeiQujianMin, v => sb.Append(v));
        Array.ForEach(DafeiQujianMax, v => sb.Append(v));
        sb.Append(FanjiStopTime);
        sb.Append(ArmyTupoWugong);
        sb.Append(ArmyTupoWufang);
        sb.Append(ArmyTupoFafang);
        sb.Append(ArmyTupoHP);
        sb.Append(DuizhuangXishu);
        sb.Append(DuizhuangMaxNo);
        sb.Append(HeroToHeroDis);
        sb.Append(MengjiangTonghang);
        sb.Append(YongjiangTonghang);
        sb.Append(GongjiangTonghang);
        sb.Append(HeroWaitTime);
        sb.Append(ArmyWaitTime);
        sb.Append(OtherArmyWaitTime);
        sb.Append(ZhanqianCameraStop);
        sb.Append(ShoudongBianliangYanchi);
        sb.Append(ZhanqianRoleAudioFx);
        sb.Append(ZhanqianAllAudioFx);
        sb.Append(ZhanhouAudioFx);
        sb.Append(ZhanhouAudioFxMid);
        sb.Append(ZhanhouAudioFxMin);
        sb.Append(JiesanYanchi);
        sb.Append(JiesanJvli);
        sb.Append(Cjingshen);
        sb.Append(MaxLv);
        Array.ForEach(LianzhanNO, v => sb.Append(v));
        Array.ForEach(LianzhanAudioFx, v => sb.Append(v));
        Array.ForEach(ShadiAudioFx, v => sb.Append(v));
        sb.Append(Zhandoulixianshi);
        sb.Append(BattleTime);
        sb.Append(BattleTimeXianshi);
        return sb;
    }
}
