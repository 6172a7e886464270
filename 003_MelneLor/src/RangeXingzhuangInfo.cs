/*
 * Holds range grids keyed by a byte and then by shape kind, and moves them to and from a binary
 * stream. Serialize writes a short version and, for each key and kind, only the stored slots of
 * both variants, each as a grid of counted records from WriteRangeShape. Deserialize reads the
 * same layout through ReadRangeShape, so the writer and reader must stay in step byte for byte and
 * slot for slot. After reading, Deserialize fills the remaining slots of each array from the
 * stored ones by negating OffsetZ, by HorizontalFlip, or both, and then reverses the angle order
 * of some of them.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 技能范围的数据定义
/// </summary>
public class RangeXingzhuangInfo
{
    /// <summary>
    /// Used as the height of every grid column, the column count of Rect shapes, and the last index
    /// of the [2,12] slot arrays, where Sector keeps its fourth stored shape.
    /// </summary>
    public const int maxlen = 11;

    /// <summary>
    /// Maps a key byte to a shape kind to a RangeShape[2,12]. The first index picks one of two
    /// variants (index 0 is passed as originIsDH when mirroring) and the second picks a slot:
    /// Circular stores slot 0, Rect stores 1 and 2, and Sector stores 1, 2, 7 and 11.
    /// </summary>
    public Dictionary<byte, Dictionary<XingzhuangEnum, RangeShape[,]>> Shapes = PrivaLix.Create<Dictionary<byte, Dictionary<XingzhuangEnum, RangeShape[,]>>>(new Dictionary<byte, Dictionary<XingzhuangEnum, RangeShape[,]>>());

    public void Serialize(Stream out_stream)
    {
        using (BinaryWriter binWriter = PrivaLix.Create<BinaryWriter>(new BinaryWriter(out_stream)))
        {
            //先写入版本
            binWriter.Write((short)2);
            //写攻击形状的数量
            binWriter.Write((byte)Shapes.Count);

            #region 先写入所有shape的特征数量
            // Counts are cast to one byte, so a count above 255 is truncated and at most 255 keys
            // and 255 kinds per key can be read back.
            foreach (var kv_shape in Shapes)
            {
                //填充类型
                binWriter.Write(kv_shape.Key);
                //填充攻击形状的种类数量
                binWriter.Write((byte)kv_shape.Value.Count);

                foreach (var kv_xz in kv_shape.Value)
                {
                    XingzhuangEnum xing = kv_xz.Key;
                    binWriter.Write((byte)kv_xz.Key);
                    // Rect grids have 11 columns and the other kinds have one, so a Rect shape
                    // writes 11 × 11 = 121 cells and the others write 11; ReadRangeShape must get
                    // the same width.
                    int maxw = xing == XingzhuangEnum.Rect ? maxlen : 1;
                    for (int i = 0; i < 2; i++)
                    {
                        // Variant 0 is written before variant 1, with slots in the order the
                        // switch lists. A kind outside these cases writes only its enum byte and
                        // no shape data.
                        switch (xing)
                        {
                            case XingzhuangEnum.Circular:

                                WriteRangeShape(binWriter, kv_xz.Value[i, 0], maxw);

                                break;

                            case XingzhuangEnum.Rect:

                                WriteRangeShape(binWriter, kv_xz.Value[i, 1], maxw);

                                WriteRangeShape(binWriter, kv_xz.Value[i, 2], maxw);

                                break;

                            case XingzhuangEnum.Sector:

                                WriteRangeShape(binWriter, kv_xz.Value[i, 1], maxw);

                                WriteRangeShape(binWriter, kv_xz.Value[i, 2], maxw);

                                WriteRangeShape(binWriter, kv_xz.Value[i, 7], maxw);

                                WriteRangeShape(binWriter, kv_xz.Value[i, maxlen], maxw);

                                break;
                        }
                    }
                }
            }
            #endregion
        }
    }

    /// <summary>
    /// Writes maxw × maxlen cells column by column, each as a short record count followed by the
    /// records. A null cell is written as count 0 to keep its grid position, and a non-null cell
    /// with no records also writes 0, so it reads back as null.
    /// </summary>
    private void WriteRangeShape(BinaryWriter binWriter, RangeShape shape, int maxw)
    {
        //填充攻击形状的RangeShape
        for (int w = 0; w < maxw; w++)
        {
            for (int h = 0; h < maxlen; h++)
            {
                // shape must not be null and must have at least maxw columns of at least maxlen
                // cells, or this indexing throws.
                RangeGrids grids = shape.Grids[w][h];
                if (grids == null)
                {
                    //用于占位
                    binWriter.Write((short)0);
                }
                else
                {
                    binWriter.Write((short)grids.Grids.Count);

                    foreach (RangeGrid rg in grids.Grids)
                    {
                        binWriter.Write(rg.OffsetX);
                        binWriter.Write(rg.OffsetZ);
                        binWriter.Write(rg.AngleOrder);
                        binWriter.Write(rg.flyDir);
                        binWriter.Write(rg.flyRadian);
                        binWriter.Write(rg.plyAudioCount);
                        // Two zero padding bytes end each record; ReadRangeShape reads and
                        // discards them.
                        binWriter.Write((byte)0);
                        binWriter.Write((byte)0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces Shapes with the stream's contents and then derives the mirrored slots. A repeated
    /// key, or a repeated kind within one key, makes Dictionary.Add throw, and a short stream ends
    /// in EndOfStreamException from the reader.
    /// </summary>
    public void Deserialize(Stream in_stream)
    {
        Shapes.Clear();

        using (BinaryReader binReader = PrivaLix.Create<BinaryReader>(new BinaryReader(in_stream)))
        {
            short fileVersion = binReader.ReadInt16();
            //读取攻击形状数量
            byte countOfShapes = binReader.ReadByte();
            for (int i = 0; i < countOfShapes; i++)
            {
                byte shape = binReader.ReadByte();
                int shapeXz_count = binReader.ReadByte();
                Dictionary<XingzhuangEnum, RangeShape[,]> xztypes = PrivaLix.Create<Dictionary<XingzhuangEnum, RangeShape[,]>>(new Dictionary<XingzhuangEnum, RangeShape[,]>());
                for (int j = 0; j < shapeXz_count; j++)
                {
                    XingzhuangEnum xing = (XingzhuangEnum)binReader.ReadByte();
                    //rect最多两种，circular 1种，sector最多4种
                    int maxw = xing == XingzhuangEnum.Rect ? maxlen : 1;

                    // The array has 12 columns so that index 11 exists for Sector's fourth stored
                    // shape. Slots not read here stay null until the mirroring pass fills them.
                    RangeShape[,] shapes = PrivaLix.Create<RangeShape[,]>(new RangeShape[2, 12]);
                    for (int i1 = 0; i1 < 2; i1++)
                    {
                        switch (xing)
                        {
                            case XingzhuangEnum.Circular:
                                shapes[i1, 0] = ReadRangeShape(binReader, maxw);
                                break;

                            case XingzhuangEnum.Rect:
                                shapes[i1, 1] = ReadRangeShape(binReader, maxw);
                                shapes[i1, 2] = ReadRangeShape(binReader, maxw);
                                break;

                            case XingzhuangEnum.Sector:

                                shapes[i1, 1] = ReadRangeShape(binReader, maxw);
                                shapes[i1, 2] = ReadRangeShape(binReader, maxw);
                                shapes[i1, 7] = ReadRangeShape(binReader, maxw);
                                shapes[i1, maxlen] = ReadRangeShape(binReader, maxw);
                                break;
                        }
                    }

                    xztypes.Add(xing, shapes);
                }
                Shapes.Add(shape, xztypes);
            }
        }

        //计算镜像特征：
        foreach (var kv in Shapes)
        {
            Dictionary<XingzhuangEnum, RangeShape[,]> shaped = kv.Value;
            // Walks each enum value from Rect to Sector inclusive. Every key must hold all of
            // these kinds, because the dictionary indexer throws KeyNotFoundException for a
            // missing one.
            for (int xzi = (int)XingzhuangEnum.Rect; xzi <= (int)XingzhuangEnum.Sector; xzi++)
            {
                RangeShape[,] shapes2 = shaped[(XingzhuangEnum)xzi];
                for (int i = 0; i < 2; i++)
                {
                    // Slots 1, 2, 7 and 11 are the sources. For Rect, slots 7 and 11 were never
                    // read and stay null, so only the branches based on lt and t run.
                    RangeShape lt = shapes2[i, 1], t = shapes2[i, 2], rt = shapes2[i, 7], rttemp = shapes2[i, maxlen],
                        r = null, rb = null, b = null, l = null, temp_l = null, temp_ltrol = null, temp_ltrorr = null, temp_lb = null;
                    // Variant 0 makes HorizontalFlip shift odd rows by -1, and variant 1 shifts
                    // them by +1.
                    bool originIsDH = i == 0;
                    // Slot 6 is slot 2 with every OffsetZ negated; for example, a grid at (X=2,
                    // Z=-3) becomes (2, 3).
                    if (t != null)
                    {
                        r = t.Clone();
                        r.ForeachGrid(g =>
                        {
                            g.OffsetZ = (short)(-g.OffsetZ);
                        });
                        shapes2[i, 6] = r;
                    }

                    // Slot 5 flips the Z-negated copy horizontally, so it combines both mirrors.
                    if (r != null)
                    {
                        rb = r.Clone();
                        rb.ForeachGrid(g =>
                        {
                            HorizontalFlip(originIsDH, g);
                        });
                        shapes2[i, 5] = rb;
                    }

                    // Slots 4 and 3 are horizontal flips of slots 1 and 2; l is cloned from t,
                    // separately from r.
                    if (lt != null)
                    {
                        temp_l = lt.Clone();
                        temp_l.ForeachGrid(g =>
                        {
                            HorizontalFlip(originIsDH, g);
                        });
                        shapes2[i, 4] = temp_l;
                    }

                    if (t != null)
                    {
                        l = t.Clone();
                        l.ForeachGrid(g =>
                        {
                            HorizontalFlip(originIsDH, g);
                        });
                        shapes2[i, 3] = l;
                    }

                    // Slot 0 is slot 7 with OffsetZ negated.
                    if (rt != null)
                    {
                        b = rt.Clone();
                        b.ForeachGrid(g =>
                        {
                            g.OffsetZ = (short)(-g.OffsetZ);
                        });
                        shapes2[i, 0] = b;
                    }

                    // Slot 9 is slot 11 flipped horizontally, slot 8 is slot 9 with OffsetZ
                    // negated, and slot 10 is slot 11 with only OffsetZ negated.
                    if (rttemp != null)
                    {
                        temp_ltrol = rttemp.Clone();
                        temp_ltrol.ForeachGrid(g =>
                        {
                            HorizontalFlip(originIsDH, g);
                        });
                        shapes2[i, 9] = temp_ltrol;
                    }

                    if (temp_ltrol != null)
                    {
                        temp_ltrorr = temp_ltrol.Clone();
                        temp_ltrorr.ForeachGrid(g =>
                        {
                            g.OffsetZ = (short)(-g.OffsetZ);
                        });
                        shapes2[i, 8] = temp_ltrorr;
                    }

                    if (rttemp != null)
                    {
                        temp_lb = rttemp.Clone();
                        temp_lb.ForeachGrid(g =>
                        {
                            g.OffsetZ = (short)(-g.OffsetZ);
                        });
                        shapes2[i, 10] = temp_lb;
                    }

                    // Reversal runs after every Clone call, so slots 5 and 8 are cloned from r and
                    // temp_ltrol before those are reversed. Slots 0, 3, 4, 6, 9 and 10 are the
                    // ones reversed here.
                    if (r != null)
                    {
                        r.ReverseAngleOrder();
                    }

                    if (temp_l != null)
                    {
                        temp_l.ReverseAngleOrder();
                    }

                    if (l != null)
                    {
                        l.ReverseAngleOrder();
                    }

                    if (temp_lb != null)
                    {
                        temp_lb.ReverseAngleOrder();
                    }

                    if (temp_ltrol != null)
                    {
                        temp_ltrol.ReverseAngleOrder();
                    }

                    if (b != null)
                    {
                        b.ReverseAngleOrder();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds a maxw × maxlen grid in the same column-major order WriteRangeShape uses. A count of
    /// zero or below reads no records and leaves the cell null.
    /// </summary>
    private RangeShape ReadRangeShape(BinaryReader binReader, int maxw)
    {
        RangeShape result = PrivaLix.Create<RangeShape>(new RangeShape());
        result.Grids = PrivaLix.Create<RangeGrids[][]>(new RangeGrids[maxw][]);
        for (int w = 0; w < maxw; w++)
        {
            result.Grids[w] = PrivaLix.Create<RangeGrids[]>(new RangeGrids[maxlen]);
            for (int h = 0; h < maxlen; h++)
            {
                short gridCount = binReader.ReadInt16();
                if (gridCount > 0)
                {
                    RangeGrids grids = result.Grids[w][h] = PrivaLix.Create<RangeGrids>(new RangeGrids());
                    for (int i = 0; i < gridCount; i++)
                    {
                        // The read order fixes the record layout: two shorts, four bytes and two
                        // skipped bytes, 10 bytes per record. For example, a cell with 3 records
                        // takes 2 + 3 × 10 = 32 bytes.
                        short offsetX = binReader.ReadInt16();
                        short offsetZ = binReader.ReadInt16();
                        byte angleOrder = binReader.ReadByte();
                        byte flyDir = binReader.ReadByte();
                        byte flyRadian = binReader.ReadByte();
                        byte plyAudioCount = binReader.ReadByte();
                        binReader.ReadByte();
                        binReader.ReadByte();

                        grids.Grids.Add(PrivaLix.Create<RangeGrid>(new RangeGrid
                        {
                            OffsetX = offsetX,
                            OffsetZ = offsetZ,
                            AngleOrder = angleOrder,
                            flyDir = flyDir,
                            flyRadian = flyRadian,
                            plyAudioCount = plyAudioCount,
                        }));
                    }
                }
                else
                {
                    //null的都占位
                    result.Grids[w][h] = null;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// 水平翻转：奇数行(z=-1,-3...)的判定网格偏移一格，偶数行(z=0,-2...)不偏移
    /// </summary>
    private void HorizontalFlip(bool originIsDH, RangeGrid g)
    {
        // Mirrors X about 0 and then corrects odd rows. With originIsDH true, (X=2, Z=-1) becomes
        // -2 and then -3, while (2, -2) ends at -2. With originIsDH false, (2, -1) ends at -1.
        g.OffsetX = (short)(-g.OffsetX);
        // Math.Abs is needed because a negative odd OffsetZ % 2 gives -1 in C#.
        if (Math.Abs(g.OffsetZ) % 2 == 1)
        {
            if (originIsDH)
            {
                g.OffsetX--;
            }
            else
            {
                g.OffsetX++;
            }
        }
    }
}
