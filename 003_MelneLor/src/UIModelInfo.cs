/*
 * Holds one UI model record read from a table row: model ID, display name, dependent packets,
 * three per-platform lighting values, three particle names and a scale. FillFieldIndex must run on
 * a reader before any row is constructed. The constructor reads columns through the static indexes
 * that FillFieldIndex caches, and every instance shares those indexes.
 */
using System.Collections.Generic;
using System.Text;

public class UIModelInfo : ClsModelData
{
    /// <summary>
    /// Per-platform lighting values; only the Android one is surfaced through LightType.
    /// </summary>
    public readonly short LightTypeW;
    public readonly short LightTypeIos;
    public readonly short LightTypeAndroid;
    public readonly string ParticleR4;
    public readonly string ParticleR7;
    public readonly string ParticleRebirth;

    internal static short IID;
    internal static short IYuzhiName;
    internal static short IDependPacks;
    internal static short ILightTypeW;
    internal static short ILightTypeIos;
    internal static short ILightTypeAndroid;
    internal static short IParticleR4;
    internal static short IParticleR7;
    internal static short IParticleRebirth;
    internal static short IMoXingScale;
    public UIModelInfo(ITabReader reader, int row)
    {
        ID = reader.GetI32(IID, row);
        DisplayName = reader.GetS(IYuzhiName, row);
        DependPacks = reader.GetS(IDependPacks, row);
        dependPackets.Clear();
        // "-1" yields an empty list; otherwise "packets" comes before the ';'-split entries.
        if (DependPacks != "-1")
        {
            var strArr = DependPacks.Split(';');
            dependPackets.Add("packets");
            dependPackets.AddRange(strArr);
        }

        LightTypeW = reader.GetI16(ILightTypeW, row);
        LightTypeIos = reader.GetI16(ILightTypeIos, row);
        LightTypeAndroid = reader.GetI16(ILightTypeAndroid, row);
        ParticleR4 = reader.GetS(IParticleR4, row);
        ParticleR7 = reader.GetS(IParticleR7, row);
        ParticleRebirth = reader.GetS(IParticleRebirth, row);
        // The column holds hundredths, so 150 becomes a scale of 1.5. The division is done in
        // float, so 75 gives 0.75 rather than 0.
        MoXingScale = (float)(reader.GetI16(IMoXingScale, row) / 100f);
   }

    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        IYuzhiName = reader.ColumnName2Index("Prefab");
        IDependPacks = reader.ColumnName2Index("DependPack");
        ILightTypeW = reader.ColumnName2Index("Lighting");
        ILightTypeIos = reader.ColumnName2Index("LightingIOS");
        ILightTypeAndroid = reader.ColumnName2Index("LightingAndroid");
        IParticleR4 = reader.ColumnName2Index("ParticleR4");
        IParticleR7 = reader.ColumnName2Index("ParticleR7");
        IParticleRebirth = reader.ColumnName2Index("ParticleRebirth");
        IMoXingScale = reader.ColumnName2Index("MoXingScale");
    }

    /// <summary>
    /// Returns the Android column on every platform.
    /// </summary>
    public short LightType
    {
        get
        {
            return LightTypeAndroid;
        }
    }

    /// <summary>
    /// Appends the field values, then the static column indexes, with no separators, so adjacent
    /// numbers run together in the result.
    /// </summary>
    public StringBuilder conStr()
    {
        var sb = new StringBuilder();

        sb.Append(LightTypeW);
        sb.Append(LightTypeIos);
        sb.Append(LightTypeAndroid);
        sb.Append(ParticleR4);
        sb.Append(ParticleR7);
        sb.Append(ParticleRebirth);
        sb.Append(MoXingScale);

        sb.Append(IID);
        sb.Append(IYuzhiName);
        sb.Append(IDependPacks);
        sb.Append(ILightTypeW);
        sb.Append(ILightTypeIos);
        sb.Append(ILightTypeAndroid);
        sb.Append(IParticleR4);
        sb.Append(IParticleR7);
        sb.Append(IParticleRebirth);
        sb.Append(IMoXingScale);

        return sb;
    }
}
