/*
 * Reads one table row through ITabReader in the constructor, with Ints parsing the three list
 * columns, and serves the values through the IHeroInfo properties, several of which rename a
 * column or return a constant. The public m_ fields are not set here. conStr writes the read
 * values back out in column order.
 */
using System;
using System.Text;

/// <summary>
/// One row of the MonsterData table: a monster that fights as a hero. Its columns are looked up by
/// name for each row. Spellids, Passives and Actionids are '|'-separated lists; Spellids are its
/// skills. BuildLinks of SData_MonsterData fills the m_ links.
/// </summary>
public class MonsterDataInfo : IHeroInfo
{
    public readonly int Monsterid;
    public readonly int[] Spellids;
    public readonly int[] Passives;
    public readonly int[] Actionids;
    public readonly int Matrix;
    public readonly int DieAudioFxID;
    public readonly int BulletScope;
    public readonly int AttackScope;
    public readonly int CancelScope;
    readonly HeroType _Type;
    readonly HeroZhenyingEnum _HeroZhenying;
    readonly Sex _Sex;
    readonly short _MingziID;
    readonly short _StartNengliang;
    readonly short _OverheadPanelOffset;
    readonly int _Army;
    readonly int _YinchangAudioFx;
    readonly int _RunTuoweiTX;
    readonly string _ZiyuanBaoming;
    readonly string _ZiyuanBaomingZuoqi;

    public HookInfo m_Hook;
    public int[] m_BuffInfo;
    public DisplayInfo m_Display;
    public AudioFxInfo m_DieAudio;
    public ShapeInfo m_BulletScope;
    public ShapeInfo m_AttackScope;
    public ShapeInfo m_CancelScope;
    public Skill m_WaringInfo;

    /// <summary>
    /// Each column is looked up by its header name, so the order of the table's columns does not
    /// matter; the short columns are cast straight to their enum types as read.
    /// </summary>
    public MonsterDataInfo(ITabReader ie, int row)
    {
        Monsterid = ie.GetI32(ie.ColumnName2Index("Monsterid"), row);
        Spellids = Ints(ie.GetS(ie.ColumnName2Index("Spellids"), row));
        Passives = Ints(ie.GetS(ie.ColumnName2Index("Passives"), row));
        Actionids = Ints(ie.GetS(ie.ColumnName2Index("Actionids"), row));
        Matrix = ie.GetI32(ie.ColumnName2Index("Matrix"), row);
        DieAudioFxID = ie.GetI32(ie.ColumnName2Index("DieAudioFxID"), row);
        BulletScope = ie.GetI32(ie.ColumnName2Index("BulletScope"), row);
        AttackScope = ie.GetI32(ie.ColumnName2Index("AttackScope"), row);
        CancelScope = ie.GetI32(ie.ColumnName2Index("CancelScope"), row);
        _Type = (HeroType)ie.GetI16(ie.ColumnName2Index("Type"), row);
        _HeroZhenying = (HeroZhenyingEnum)ie.GetI16(ie.ColumnName2Index("HeroZhenying"), row);
        _Sex = (Sex)ie.GetI16(ie.ColumnName2Index("Sex"), row);
        _MingziID = ie.GetI16(ie.ColumnName2Index("MingziID"), row);
        _StartNengliang = ie.GetI16(ie.ColumnName2Index("StartNengliang"), row);
        _OverheadPanelOffset = ie.GetI16(ie.ColumnName2Index("OverheadPanelOffset"), row);
        _Army = ie.GetI32(ie.ColumnName2Index("Army"), row);
        _YinchangAudioFx = ie.GetI32(ie.ColumnName2Index("YinchangAudioFx"), row);
        _RunTuoweiTX = ie.GetI32(ie.ColumnName2Index("RunTuoweiTX"), row);
        _ZiyuanBaoming = ie.GetS(ie.ColumnName2Index("ZiyuanBaoming"), row);
        _ZiyuanBaomingZuoqi = ie.GetS(ie.ColumnName2Index("ZiyuanBaomingZuoqi"), row);
    }

    static int[] Ints(string s)
    {
        // A null or empty cell gives an empty array, not null; otherwise every piece must be an
        // integer, so "3|7" gives {3, 7}, while "3||7" or a trailing '|' makes int.Parse throw.
        return string.IsNullOrEmpty(s) ? new int[0] : Array.ConvertAll(s.Split('|'), int.Parse);
    }

    /// <summary>
    /// Fixed at Hero, whatever the row holds, so a monster is treated as a hero kind.
    /// </summary>
    public BaoType BaoType { get { return BaoType.Hero; } }
    public HeroType Type { get { return _Type; } }
    public HeroZhenyingEnum HeroZhenying { get { return _HeroZhenying; } }
    public Sex Sex { get { return _Sex; } }
    public short MingziID { get { return _MingziID; } }
    /// <summary>
    /// The same fixed styles as a hero's.
    /// </summary>
    public short QuanStyle { get { return 0x1; } }
    /// <summary>
    /// Fixed at 1 like QuanStyle, not read from the row.
    /// </summary>
    public short OverheadStyle { get { return 0x1; } }
    public short StartNengliang { get { return _StartNengliang; } }
    public short OverheadPanelOffset { get { return _OverheadPanelOffset; } }
    public int ArmyID { get { return _Army; } }
    /// <summary>
    /// Returns the Spellids array itself, so a change made through either one is seen through both.
    /// </summary>
    public int[] Skills { get { return Spellids; } }
    public int YinchangAudioFx { get { return _YinchangAudioFx; } }
    /// <summary>
    /// The DieAudioFxID column under the interface's name.
    /// </summary>
    public int HeroDeadAudioFx { get { return DieAudioFxID; } }
    public int RunTuoweiTX { get { return _RunTuoweiTX; } }
    public string ZiyuanBaoming { get { return _ZiyuanBaoming; } }
    public string ZiyuanBaomingZuoqi { get { return _ZiyuanBaomingZuoqi; } }

    /// <summary>
    /// Values are appended with no separator between columns, so the lists' own '|' are the only
    /// breaks; e.g. Monsterid 12 and Spellids {3, 7} start the text as "123|7". Enums are written
    /// by their ToString.
    /// </summary>
    public StringBuilder conStr()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(Monsterid);
        // An empty list adds nothing, so its column leaves no trace in the text.
        sb.Append(string.Join("|", Spellids));
        sb.Append(string.Join("|", Passives));
        sb.Append(string.Join("|", Actionids));
        sb.Append(Matrix);
        sb.Append(DieAudioFxID);
        sb.Append(BulletScope);
        sb.Append(AttackScope);
        sb.Append(CancelScope);
        sb.Append(_Type);
        sb.Append(_HeroZhenying);
        sb.Append(_Sex);
        sb.Append(_MingziID);
        sb.Append(_StartNengliang);
        sb.Append(_OverheadPanelOffset);
        sb.Append(_Army);
        sb.Append(_YinchangAudioFx);
        sb.Append(_RunTuoweiTX);
        sb.Append(_ZiyuanBaoming);
        sb.Append(_ZiyuanBaomingZuoqi);
        return sb;
    }
}
