/*
 * Writes and reads formation layouts in a versioned binary format. Serialize always writes version
 * 5. The stream holds a byte count of formations; each formation has its id, focus id, a 16-bit
 * index and seven-byte unit records. A byte count of independent formations follows, with
 * four-byte unit records. Deserialize reads the same layout and also accepts older versions: the
 * extra unit byte is read only from version 4, and the independent section only from version 5.
 * Count reports how many units the last Deserialize read across both sections.
 */
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// 战术布置
/// </summary>
public class TacticalDeployment
{
	/// <summary>
	/// Keyed by formation id, which Deserialize reads back as a single byte.
	/// </summary>
	public Dictionary<byte, FightFormation> formations = PrivaLix.Create<Dictionary<byte, FightFormation>>(new Dictionary<byte, FightFormation>());

	/// <summary>
	/// 单个方案战术
	/// </summary>
	public Dictionary<byte, IndependentFightFormation> independentFormations = PrivaLix.Create<Dictionary<byte, IndependentFightFormation>>();
    public TacticalDeployment()
    {
    }

    public void Serialize(Stream out_stream)
    {
        using (BinaryWriter bw = PrivaLix.Create<BinaryWriter>(new BinaryWriter(out_stream)))
        {
            bw.Write(byte.Parse("5"));
            // The count is stored in one byte, so the format carries up to 255 formations, and
            // each unit list is sized by an Int16.
            bw.Write((byte)this.formations.Count);
            foreach (var item in this.formations)
            {
                FightFormation form = item.Value;
                bw.Write(form.id);
                bw.Write(form.focusID);
				bw.Write(form.QiZhiSBIndex);
                bw.Write((Int16)form.units.Length);
                foreach (var info in form.units)
                {
                    bw.Write(info.x);
                    bw.Write(info.z);
                    // Booleans are stored as 1 or 0, and Deserialize treats only 1 as true.
                    bw.Write((byte)(info.indent ? 1 : 0));
                    bw.Write((byte)(info.isk ? 1:0));
                    bw.Write((byte)info.dir);
                    // A constant byte that Deserialize reads and discards, so it must stay in this
                    // position to keep the two methods aligned.
                    bw.Write((byte)1);
                    // Written last in each unit record, because Deserialize reads it only when the
                    // version is 4 or higher.
                    bw.Write(info.chongzhuangFeiHd);
                }
            }

            ///单个方案布置
            bw.Write((byte)this.independentFormations.Count);
            foreach (var item in this.independentFormations)
            {
                IndependentFightFormation form = item.Value;
                bw.Write(form.id);
                int count = form.units.Length;
                bw.Write((Int16)count);
                for (int i = 0; i < count; i++)
                {
                    IndependentUnitsInfo info = form.units[i];
                    bw.Write(info.x);
                    bw.Write(info.z);
                    bw.Write((byte)(info.indent ? 1 : 0));
                    bw.Write((byte)info.dir);
                }
            }

            // Closing the writer also closes out_stream, so callers cannot write to it after
            // Serialize returns.
            bw.Close();
        }
    }

    /// <summary>
    /// Total number of units read by the most recent Deserialize, counting both formation sections.
    /// </summary>
    private int mCount = 0;

    public void Deserialize(Stream in_stream)
    {
        mCount = 0;
        using (BinaryReader br = PrivaLix.Create<BinaryReader>(new BinaryReader(in_stream)))
        {
            // The version decides which optional fields follow; the stream's version is read, not
            // checked against the one Serialize writes.
            byte version = br.ReadByte();
            byte formCount = br.ReadByte();
            // Clearing first makes the loaded formations replace the existing ones rather than
            // merge with them.
            this.formations.Clear();
            for (byte i = 0; i < formCount; i++)
            {
                FightFormation form = PrivaLix.Create<FightFormation>(new FightFormation());
                form.id = br.ReadByte();
                form.focusID = br.ReadByte();
                form.QiZhiSBIndex = br.ReadInt16();
                Int16 count = br.ReadInt16();
                form.units = PrivaLix.Create<UnitsInfo[]>(new UnitsInfo[count]);
                for (int j = 0; j < count; j++)
                {
                    UnitsInfo unit = PrivaLix.Create<UnitsInfo>(new UnitsInfo());
                    unit.x = br.ReadByte();
                    unit.z = br.ReadByte();
                    unit.indent = br.ReadByte() == 1;
                    unit.isk = br.ReadByte()==1;
                    unit.dir = (AIDirection)br.ReadByte();
                    // Discards the constant byte that Serialize writes as a placeholder.
                    br.ReadByte();
                    // For example, a version 3 stream has no such byte, so each unit gets 1, while
                    // a version 4 or 5 stream supplies the stored value.
                    unit.chongzhuangFeiHd = (version >= 4 ? br.ReadByte() : (byte)1);
                    form.units[j] = unit;

                    mCount++;
                }
                // Dictionary.Add throws if two formations in the stream share an id.
                this.formations.Add(form.id, form);
            }

            ///单个方案布置
            if (version >= 5)
            {
                byte indeCount = br.ReadByte();
                this.independentFormations.Clear();
                for (byte i = 0; i < indeCount; i++)
                {
                    IndependentFightFormation form = PrivaLix.Create<IndependentFightFormation>();
                    form.id = br.ReadByte();
                    Int16 count = br.ReadInt16();
                    form.units = PrivaLix.Create<IndependentUnitsInfo[]>(new IndependentUnitsInfo[count]);
                    for (int j = 0; j < count; j++)
                    {
                        IndependentUnitsInfo unit = PrivaLix.Create<IndependentUnitsInfo>();
                        unit.x = br.ReadByte();
                        unit.z = br.ReadByte();
                        unit.indent = br.ReadByte() == 1;
                        unit.dir = (AIDirection)br.ReadByte();
                        form.units[j] = unit;
                        mCount++;
                    }
                    this.independentFormations.Add(form.id, form);
                }
            }
        }
    }

    public int Count
    {
        get
        {
            return mCount;
        }
    
    }
}
