/*
 * Builds a soft-edged alpha mask around one colour-coded region of a palette texture. Each pixel's
 * colour becomes an id through CalcID, a pixel whose neighbourhood mixes the chosen id with other
 * ids becomes an edge point, and each pixel's distance to its nearest edge point within m_lineSize
 * is turned into alpha. Each mode has an Init call that copies a block of the source texture into
 * the shared m_pixels, m_aphlas and m_dis buffers. The matching StartCalc call then computes
 * alpha, writes the block into the target texture and frees the buffers through Clear. Part mode
 * fades around the region whose id equals m_curId, PartScratch cuts that region out without a
 * fade, and All mode treats ids above m_curId as the other side across the whole texture. The
 * remaining Modify routines recolour the whole source texture into the target and save it as a PNG
 * under Application.dataPath.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 边框渐变颜色
/// </summary>
public class ModifyTex
{
    /// <summary>
    /// Source texture the pixels are read from; nothing in this class writes to it.
    /// </summary>
    protected Texture2D m_tex;
    /// <summary>
    /// Target texture that receives colours and alpha; in the Part modes only the block starting at
    /// m_startX, m_startY is overwritten.
    /// </summary>
    protected Texture2D m_tempTex;
    /// <summary>
    /// Set by the last Init call; the StartCalc and Calc methods return early for some modes, and
    /// CalcAphlaByDis picks its formula by it.
    /// </summary>
    protected MT_Mode m_mode;
    /// <summary>
    /// Size of the working block, equal to the whole texture in All mode; every flat index in this
    /// class is x + y * m_width.
    /// </summary>
    protected int m_width;
    protected int m_height;

    /// <summary>
    /// Number of differing neighbours a pixel tolerates: it becomes an edge point only when more
    /// than this many of its eight neighbours are on the other side, so with 0 a single differing
    /// neighbour is enough.
    /// </summary>
    protected int m_pointNum;
    /// <summary>
    /// Working copy of the block in GetPixels order, row by row, so row y starts at y * m_width.
    /// </summary>
    protected Color[] m_pixels;
    /// <summary>
    /// Alpha per pixel; -1 is a marker meaning "opaque unless the fade pass replaces it" and
    /// becomes 1 when alpha is copied into m_pixels.
    /// </summary>
    float[] m_aphlas;
    /// <summary>
    /// Distance per pixel to the nearest edge point; m_lineSize + 1 marks a pixel that may still
    /// fade, -1 marks a pixel the distance pass skips.
    /// </summary>
    float[] m_dis;
    /// <summary>
    /// Nine neighbour offsets filled by InitPos, centre first; the scan loops depend on index 0
    /// being the pixel itself.
    /// </summary>
    protected Vector2[] posOff = MemoryManage.Create<Vector2[]>(new Vector2[9]);
    protected int m_lineSize = 5;   //控制一个点的处理范围
    /// <summary>
    /// Region id the scans compare against: the Part modes match it exactly, All mode treats any
    /// larger id as the other side.
    /// </summary>
    protected int m_curId = 2;
    /// <summary>
    /// Bounding box of the edge points in block coordinates; -1 means no edge point has been
    /// recorded yet.
    /// </summary>
    protected int left = -1;
    protected int right = -1;
    protected int top = -1;
    protected int bottom = -1;

    /// <summary>
    /// Lower-left corner of the block; the same origin is used for GetPixels on m_tex and SetPixels
    /// on m_tempTex, so both textures line up.
    /// </summary>
    protected int m_startX;
    protected int m_startY;

    /// <summary>
    /// Edge points from the last scan; each is read back with n as the column and m as the row.
    /// </summary>
    protected List<ZhenFaPixelPos> posList = MemoryManage.Create<List<ZhenFaPixelPos>>(new List<ZhenFaPixelPos>());

    /// <summary>
    /// In Part mode decides which side of the edge fades: TT_NEI the matching side, TT_WAI the
    /// other side, TT_DD both.
    /// </summary>
    protected TTType m_OutLineType;

    /// <summary>
    /// The shared instance the UI recolours with.
    /// </summary>
    public static ModifyTex Single { get { return MonoEX.SingletonAuto<ModifyTex>.Single; } }

    public ModifyTex()
    {
    }
    public void InitPart(Texture2D tex, UITexture uiTex, int curId = 1, int lineSize = 5, TTType type = TTType.TT_NEI, int pointNum = 0, int off = 1)
    {
        // Sets up Part mode for the region a UITexture shows: the block is taken from the uvRect,
        // grown by one pixel left and below and up to two pixels right and above, and must then be
        // followed by StartCalcPart.
        if (tex == null)
        {
            Debug.LogError(" ModifyTex InitPart  tex == null");
            return;
        }
        if (uiTex == null)
        {
            Debug.LogError("ModifyTex InitPart  tex == null ");
            return;
        }

        m_mode = MT_Mode.MTM_Part;
        m_tex = tex;
        m_tempTex = (Texture2D)(uiTex.mainTexture);
        m_pointNum = pointNum;
        m_lineSize = lineSize;
        m_curId = curId;
        m_OutLineType = type;

        // Example: uvRect.x 0.25 on a 512-wide texture gives 128, then 127 after the one-pixel
        // margin; a start of 0 stays 0.
        m_startX = (int)(uiTex.uvRect.x * m_tex.width);
        m_startY = (int)(uiTex.uvRect.y * m_tex.height);
        m_startX = m_startX - 1 > 0 ? m_startX - 1 : 0;
        m_startY = m_startY - 1 > 0 ? m_startY - 1 : 0;

        // Continuing the example, uvRect.width 0.5 gives 256, plus 3 is 259, and the limit 512 -
        // 127 = 385 leaves 259, so columns 127 to 385 are read.
        m_width = (int)(uiTex.uvRect.width * m_tex.width);
        // The +3 is limited so that m_startX + m_width stays within the texture width, since
        // GetPixels needs the whole block inside the texture.
        m_width = Mathf.Min(m_width + 3, m_tex.width - m_startX);
        m_height = (int)(uiTex.uvRect.height * m_tex.height);
        m_height = Mathf.Min(m_height + 3, m_tex.height - m_startY);
        m_pixels = m_tex.GetPixels(m_startX, m_startY, m_width, m_height);

        // Fresh zeroed buffers sized to the block, and the box is reset so the next scan starts
        // its bounds over.
        m_aphlas = MemoryManage.Create<float[]>(new float[m_pixels.Length]);
        m_dis = MemoryManage.Create<float[]>(new float[m_pixels.Length]);
        posList.Clear();
        left = -1;
        right = -1;
        top = -1;
        bottom = -1;

        // The offsets scale with off, so off 2 compares each pixel with pixels two steps away.
        InitPos(off);
        Debug.Log("m_startX " + m_startX + " " + m_startY + " " + m_width + " " + m_height + " " + m_tex.width + " " + m_tex.height);
        Debug.Log(m_pixels.Length + "==part=" + m_width + "===" + m_width + " curId " + curId);
    }
    public void StartCalcPart()
    {
        // Clear drops the buffers afterwards, so a second run needs InitPart or ResetPart first.
        if (m_mode == MT_Mode.MTM_All)
        {
            return;
        }
        CalcPartEdge();
        Clear();
    }
    void CalcPartEdge()
    {
        // Three passes: find edge points and set starting alpha and distance, spread distances
        // from every edge point, then turn distances into alpha inside the box around the edge
        // points.
        if (m_mode == MT_Mode.MTM_All)
        {
            return;
        }
        posList.Clear();
        // Scratch arrays for the nine samples of one pixel, reused for every pixel.
        Color[] curColors = MemoryManage.Create<Color[]>(new Color[posOff.Length]);
        int[] colors = MemoryManage.Create<int[]>(new int[posOff.Length]);
        float[] aphlas = MemoryManage.Create<float[]>(new float[posOff.Length]);
        int haveBlack = 0;

        if (m_tex != null)
        {
            for (int i = 0; i < m_height; i++)
            {
                for (int j = 0; j < m_width; j++)
                {

                    haveBlack = 0;
                    for (int s = 0; s < curColors.Length; s++)
                    {
                        // GetPixel returns black outside the block and CalcID maps black to 215,
                        // so neighbours beyond the block edge read as id 215.
                        curColors[s] = GetPixel(j + (int)posOff[s].x, i + (int)posOff[s].y);
                        colors[s] = CalcID(curColors[s]);
                        if (m_curId == colors[s])
                        {
                            aphlas[s] = 1;
                        }
                        else
                        {
                            aphlas[s] = 0;
                            haveBlack++;
                            //第0点必须过，否则提前结束
                            if (s == 0)
                            {
                                // A centre that does not match stops the loop here with aphlas[0]
                                // = 0 and haveBlack = 1, so only matching centres go on to count
                                // their neighbours.
                                break;
                            }
                            if (aphlas[0] == 1 && (haveBlack > m_pointNum))
                            {
                                // Once more neighbours differ than m_pointNum allows the pixel is
                                // already an edge point, so the rest need not be sampled; only
                                // aphlas[0] and haveBlack are read afterwards.
                                break;
                            }
                        }
                    }
                    if (aphlas[0] == 1)
                    {
                        //是颜色点
                        if (haveBlack > m_pointNum)
                        {
                            SetLeft(j);
                            SetRight(j);
                            SetTop(i);
                            SetBottom(i);
                            ZhenFaPixelPos p = MemoryManage.Create<ZhenFaPixelPos>(new ZhenFaPixelPos(i, j, false));
                            posList.Add(p);
                        }

                        //对最外层轮廓的控制
                        if (m_OutLineType == TTType.TT_DD || m_OutLineType == TTType.TT_NEI)
                        {
                            // The matching side may fade only for TT_DD and TT_NEI; otherwise -1
                            // keeps it out of the distance pass.
                            SetDis(j, i, m_lineSize + 1);
                        }
                        else
                        {
                            SetDis(j, i, -1);
                        }

                        // -1 leaves the pixel opaque unless the fade pass writes a value below 1.
                        SetAphla(j, i, -1);
                    }
                    else
                    {
                        // A non-matching pixel starts fully transparent.
                        SetAphla(j, i, aphlas[0]);
                        if (m_OutLineType == TTType.TT_DD || m_OutLineType == TTType.TT_WAI)
                        {
                            SetDis(j, i, m_lineSize + 1);
                        }
                        else
                        {
                            SetDis(j, i, -1);
                        }
                    }
                }
            }


            for (int i = 0; i < posList.Count; i++)
            {
                // Spreads over a square of side 2 * m_lineSize + 1; SetOutLineDis keeps the
                // smallest Euclidean distance, so each pixel in reach ends with the distance to
                // its nearest edge point.
                for (int j = -m_lineSize; j <= m_lineSize; j++)
                {
                    for (int k = -m_lineSize; k <= m_lineSize; k++)
                    {
                        SetOutLineDis(posList[i].n, posList[i].m, k, j);
                    }
                }
                int index = posList[i].n + posList[i].m * (m_width);
                // The edge point itself is painted green after its distances are spread; its alpha
                // is still decided by the passes below.
                m_pixels[index] = Color.green;
            }
            // The box grows by m_lineSize because the fade reaches that far from any edge point,
            // and is clamped to the block; pixels outside it keep their starting alpha.
            left = left - m_lineSize >= 0 ? left - m_lineSize : 0;
            right = right + m_lineSize < m_width ? right + m_lineSize : m_width - 1;
            top = top - m_lineSize >= 0 ? top - m_lineSize : 0;
            bottom = bottom + m_lineSize < m_height ? bottom + m_lineSize : m_height - 1;

            for (int i = top; i <= bottom; i++)
            {
                for (int j = left; j <= right; j++)
                {
                    float aphla = CalcAphlaByDis(j, i);
                    // Any value below 1 replaces the alpha, so it can raise a transparent pixel as
                    // well as lower an opaque one. With m_lineSize 5, a pixel 1 away becomes 0.8,
                    // one at offset (3, 4) is 5 away and becomes 0, and one still at 6 also
                    // becomes 0.
                    if (aphla < 1)
                    {
                        SetAphla(j, i, aphla);
                    }
                }
            }

            int index1 = 0;
            for (int i = 0; i < m_height; i++)
            {
                for (int j = 0; j < m_width; j++)
                {
                    index1 = j + i * (m_width);
                    // Alpha is copied into the colours; the -1 marker becomes 1.
                    if (m_aphlas[index1] >= 0)
                    {
                        m_pixels[index1].a = m_aphlas[index1];
                    }
                    else
                    {
                        m_pixels[index1].a = 1;
                    }
                }
            }
        }

        // Writes the whole block, green edge pixels included, back at the same origin, and Apply
        // uploads it.
        m_tempTex.SetPixels(m_startX, m_startY, m_width, m_height, m_pixels);
        m_tempTex.Apply();
        Debug.Log("ddddddddddddddddddddddddddd");
    }
    protected void ResetPart()
    {
        // Rereads the block with the origin and size from InitPartScratch's sibling InitPart, so
        // StartCalcPart can run again after Clear; it does nothing in other modes.
        if (m_mode == MT_Mode.MTM_Part)
        {
            if (m_tex != null)
            {
                m_pixels = m_tex.GetPixels(m_startX, m_startY, m_width, m_height);
                m_aphlas = MemoryManage.Create<float[]>(new float[m_pixels.Length]);
                m_dis = MemoryManage.Create<float[]>(new float[m_pixels.Length]);
                left = -1;
                right = -1;
                top = -1;
                bottom = -1;
                Debug.Log(m_pixels.Length + "=ResetPart==" + m_width + "===" + m_width);
            }
            posList.Clear();
        }
    }



    public void InitPartScratch(Texture2D tex, UITexture uiTex, int curId = 1, int lineSize = 5, TTType type = TTType.TT_NEI, int pointNum = 0, int off = 1)
    {
        // Same setup as InitPart, with the mode set to PartScratch so StartCalcPartScratch is the
        // call to follow.
        if (tex == null)
        {
            Debug.LogError(" ModifyTex InitPart  tex == null");
            return;
        }
        if (uiTex == null)
        {
            Debug.LogError("ModifyTex InitPart  tex == null ");
            return;
        }

        m_mode = MT_Mode.MTM_PartScratch;
        m_tex = tex;
        m_tempTex = (Texture2D)(uiTex.mainTexture);
        m_pointNum = pointNum;
        m_lineSize = lineSize;
        m_curId = curId;
        m_OutLineType = type;

        m_startX = (int)(uiTex.uvRect.x * m_tex.width);
        m_startY = (int)(uiTex.uvRect.y * m_tex.height);
        m_startX = m_startX - 1 > 0 ? m_startX - 1 : 0;
        m_startY = m_startY - 1 > 0 ? m_startY - 1 : 0;

        m_width = (int)(uiTex.uvRect.width * m_tex.width);
        m_width = Mathf.Min(m_width + 3, m_tex.width - m_startX);
        m_height = (int)(uiTex.uvRect.height * m_tex.height);
        m_height = Mathf.Min(m_height + 3, m_tex.height - m_startY);
        m_pixels = m_tex.GetPixels(m_startX, m_startY, m_width, m_height);

        m_aphlas = MemoryManage.Create<float[]>(new float[m_pixels.Length]);
        m_dis = MemoryManage.Create<float[]>(new float[m_pixels.Length]);
        posList.Clear();
        left = -1;
        right = -1;
        top = -1;
        bottom = -1;

        InitPos(off);
        Debug.Log("m_startX " + m_startX + " " + m_startY + " " + m_width + " " + m_height + " " + m_tex.width + " " + m_tex.height);
        Debug.Log(m_pixels.Length + "==part=" + m_width + "===" + m_width + " curId " + curId);
    }
    public void StartCalcPartScratch()
    {
        // Runs the scratch scan and then Clear, so another run needs InitPartScratch or
        // ResetPartScratch first.
        if (m_mode == MT_Mode.MTM_All)
        {
            return;
        }
        CalcPartScratch();
        Clear();
    }

    void CalcPartScratch()
    {
        // Uses the same first scan as CalcPartEdge but no distance or fade pass, so matching
        // pixels end opaque and the rest transparent.
        if (m_mode == MT_Mode.MTM_All)
        {
            return;
        }
        posList.Clear();
        Color[] curColors = MemoryManage.Create<Color[]>(new Color[posOff.Length]);
        int[] colors = MemoryManage.Create<int[]>(new int[posOff.Length]);
        float[] aphlas = MemoryManage.Create<float[]>(new float[posOff.Length]);
        int haveBlack = 0;

        if (m_tex != null)
        {
            for (int i = 0; i < m_height; i++)
            {
                for (int j = 0; j < m_width; j++)
                {

                    haveBlack = 0;
                    for (int s = 0; s < curColors.Length; s++)
                    {
                        curColors[s] = GetPixel(j + (int)posOff[s].x, i + (int)posOff[s].y);
                        colors[s] = CalcID(curColors[s]);
                        if (m_curId == colors[s])
                        {
                            aphlas[s] = 1;
                        }
                        else
                        {
                            aphlas[s] = 0;
                            haveBlack++;
                            //第0点必须过，否则提前结束
                            if (s == 0)
                            {
                                break;
                            }
                            if (aphlas[0] == 1 && (haveBlack > m_pointNum))
                            {
                                break;
                            }
                        }
                    }
                    if (aphlas[0] == 1)
                    {
                        //是颜色点
                        if (haveBlack > m_pointNum)
                        {
                            SetLeft(j);
                            SetRight(j);
                            SetTop(i);
                            SetBottom(i);
                            ZhenFaPixelPos p = MemoryManage.Create<ZhenFaPixelPos>(new ZhenFaPixelPos(i, j, false));
                            posList.Add(p);
                        }

                        //对最外层轮廓的控制
                        if (m_OutLineType == TTType.TT_DD || m_OutLineType == TTType.TT_NEI)
                        {
                            SetDis(j, i, m_lineSize + 1);
                        }
                        else
                        {
                            SetDis(j, i, -1);
                        }

                        SetAphla(j, i, -1);
                    }
                    else
                    {
                        SetAphla(j, i, aphlas[0]);
                        if (m_OutLineType == TTType.TT_DD || m_OutLineType == TTType.TT_WAI)
                        {
                            SetDis(j, i, m_lineSize + 1);
                        }
                        else
                        {
                            SetDis(j, i, -1);
                        }
                    }
                }
            }

            int index1 = 0;
            for (int i = 0; i < m_height; i++)
            {
                for (int j = 0; j < m_width; j++)
                {
                    index1 = j + i * (m_width);
                    if (m_aphlas[index1] >= 0)
                    {
                        m_pixels[index1].a = m_aphlas[index1];
                    }
                    else
                    {
                        m_pixels[index1].a = 1;
                    }
                }
            }
        }

        // Writes the block back at its origin without any green edge marking.
        m_tempTex.SetPixels(m_startX, m_startY, m_width, m_height, m_pixels);
        m_tempTex.Apply();
        Debug.Log("ddddddddddddddddddddddddddd");
    }
    protected void ResetPartScratch()
    {
        // Refreshes the block and buffers for another PartScratch run; it does nothing in other
        // modes.
        if (m_mode == MT_Mode.MTM_PartScratch)
        {
            if (m_tex != null)
            {
                m_pixels = m_tex.GetPixels(m_startX, m_startY, m_width, m_height);
                m_aphlas = MemoryManage.Create<float[]>(new float[m_pixels.Length]);
                m_dis = MemoryManage.Create<float[]>(new float[m_pixels.Length]);
                left = -1;
                right = -1;
                top = -1;
                bottom = -1;
                Debug.Log(m_pixels.Length + "=ResetPart==" + m_width + "===" + m_width);
            }
            posList.Clear();
        }
    }




    //只有在角色更改时使用，只执行一次
    public void InitAll(Texture2D tex, Texture2D uiTex, int curId = 1, int lineSize = 5, int pointNum = 0, int off = 1)
    {
        // Sets up All mode over the whole texture; uiTex is the target itself, and no outline type
        // is taken because the All pass never reads m_OutLineType.
        if (tex == null)
        {
            Debug.LogError(" ModifyTex InitAll  tex == null");
            return;
        }
        if (uiTex == null)
        {
            Debug.LogError("ModifyTex InitAll  tex == null ");
            return;
        }

        m_mode = MT_Mode.MTM_All;
        m_tex = tex;
        m_tempTex = uiTex;
        m_pointNum = pointNum;
        m_lineSize = lineSize;
        m_curId = curId;

        m_width = m_tex.width;
        m_height = m_tex.height;
        // The whole texture is read, so the buffers have width times height entries.
        m_pixels = m_tex.GetPixels();

        m_aphlas = MemoryManage.Create<float[]>(new float[m_pixels.Length]);
        m_dis = MemoryManage.Create<float[]>(new float[m_pixels.Length]);
        posList.Clear();
        left = -1;
        right = -1;
        top = -1;
        bottom = -1;

        InitPos(off);
        Debug.Log(m_pixels.Length + "=all==" + m_width + "===" + m_width + " curId " + curId);
    }
    public void StartCalcAll()
    {
        // Returns only in Part mode; Clear afterwards means another run needs InitAll or ResetAll
        // first.
        if (m_mode == MT_Mode.MTM_Part)
        {
            return;
        }
        CalcAllEdge();
        Clear();
    }

    void CalcAllEdge()
    {
        // Same three passes as CalcPartEdge, but the two sides are ids up to m_curId and ids above
        // it, and the fade runs from the edge into the higher side.
        if (m_mode == MT_Mode.MTM_Part)
        {
            return;
        }
        posList.Clear();
        Color[] curColors = MemoryManage.Create<Color[]>(new Color[posOff.Length]);
        int[] colors = MemoryManage.Create<int[]>(new int[posOff.Length]);
        float[] aphlas = MemoryManage.Create<float[]>(new float[posOff.Length]);
        int haveBlack = 0;

        if (m_tex != null)
        {
            for (int i = 0; i < m_height; i++)
            {
                for (int j = 0; j < m_width; j++)
                {

                    haveBlack = 0;
                    for (int s = 0; s < curColors.Length; s++)
                    {
                        curColors[s] = GetPixel(j + (int)posOff[s].x, i + (int)posOff[s].y);
                        colors[s] = CalcID(curColors[s]);
                        // Example with m_curId 100: a neighbour with id 150 counts as the other
                        // side, one with id 80 does not.
                        if (m_curId < colors[s])
                        {
                            aphlas[s] = 1;

                            haveBlack++;
                            //第0点必须过，否则提前结束
                            if (s == 0)
                            {
                                // A centre with a higher id stops here with aphlas[0] = 1, so only
                                // centres at or below m_curId count neighbours.
                                break;
                            }
                            if (aphlas[0] == 0 && (haveBlack > m_pointNum))
                            {
                                break;
                            }
                        }
                        else
                        {
                            aphlas[s] = 0;
                        }
                    }
                    // The centre is on the low side.
                    if (aphlas[0] == 0)
                    {
                        //是颜色点
                        if (haveBlack > m_pointNum)
                        {
                            SetLeft(j);
                            SetRight(j);
                            SetTop(i);
                            SetBottom(i);
                            ZhenFaPixelPos p = MemoryManage.Create<ZhenFaPixelPos>(new ZhenFaPixelPos(i, j, false));
                            posList.Add(p);
                        }
                        // The low side stays transparent and, with distance -1, out of the
                        // distance pass.
                        SetAphla(j, i, aphlas[0]);
                        SetDis(j, i, -1);
                    }
                    else
                    {
                        // The high side starts opaque but may fade, so it gets the "not yet
                        // reached" distance.
                        SetAphla(j, i, -1);
                        SetDis(j, i, m_lineSize + 1);
                    }
                }
            }
            Debug.Log("===" + left + "==" + right + " " + top + " " + bottom + " posList.Count " + posList.Count);
            // Spreads each edge point's distance over the square around it, as in the Part pass.
            for (int i = 0; i < posList.Count; i++)
            {
                for (int j = -m_lineSize; j <= m_lineSize; j++)
                {
                    for (int k = -m_lineSize; k <= m_lineSize; k++)
                    {
                        SetOutLineDis(posList[i].n, posList[i].m, k, j);
                    }
                }
            }
            // Grows the box by m_lineSize so the whole fade band is covered.
            left = left - m_lineSize >= 0 ? left - m_lineSize : 0;
            right = right + m_lineSize < m_width ? right + m_lineSize : m_width - 1;
            top = top - m_lineSize >= 0 ? top - m_lineSize : 0;
            bottom = bottom + m_lineSize <= m_height ? bottom + m_lineSize : m_height - 1;
            for (int i = top; i <= bottom; i++)
            {
                for (int j = left; j <= right; j++)
                {
                    // In All mode alpha is distance / m_lineSize: with 5, a pixel 1 away gets 0.2,
                    // about 1.41 away about 0.28, and a pixel at 6 gives 1.2, which is not below
                    // 1, so it stays opaque.
                    float aphla = CalcAphlaByDis(j, i);
                    if (aphla < 1)
                    {
                        SetAphla(j, i, aphla);
                    }
                }
            }

            int index1 = 0;
            for (int i = 0; i < m_height; i++)
            {
                for (int j = 0; j < m_width; j++)
                {
                    index1 = j + i * (m_width);
                    if (m_aphlas[index1] >= 0)
                    {
                        m_pixels[index1].a = m_aphlas[index1];
                    }
                    else
                    {
                        m_pixels[index1].a = 1;
                    }
                }
            }
        }

        // m_pixels holds every pixel of m_tex, so m_tempTex is expected to have the same size.
        m_tempTex.SetPixels(m_pixels);
        m_tempTex.Apply();
    }
    void ModifyPixed()
    {
        // Snaps colours to the 51-step grid SerialColor checks and saves the result as a PNG.
        if (m_mode == MT_Mode.MTM_Part)
        {
            return;
        }
        int count = 0;
        Color curColor = MemoryManage.Create<Color>(new Color());
        Color[] curColors = MemoryManage.Create<Color[]>(new Color[posOff.Length]);
        int[] colors = MemoryManage.Create<int[]>(new int[posOff.Length]);
        float[] aphlas = MemoryManage.Create<float[]>(new float[posOff.Length]);

        if (m_tex != null)
        {
            for (int i = 0; i < m_tex.height; i++)
            {
                for (int j = 0; j < m_tex.width; j++)
                {
                    curColor = m_tex.GetPixel(j, i);
                    // A pixel already on the grid is kept; otherwise the first neighbour on the
                    // grid, in posOff order, replaces it. If none is found the original unsnapped
                    // colour is written, since only curColors[0] holds the snapped value.
                    if (!SerialColor(curColor, out curColors[0]))
                    {
                        for (int s = 1; s <= 8; s++)
                        {
                            // These coordinates go to Texture2D.GetPixel unchecked, so pixels past
                            // the edge come from the texture's own sampling rules.
                            curColors[s] = m_tex.GetPixel(j + (int)posOff[s].x, i + (int)posOff[s].y);
                            if (SerialColor(curColors[s], out curColors[s]))
                            {
                                curColor = curColors[s];
                                break;
                            }
                        }
                    }
                    m_tempTex.SetPixel(j, i, curColor);
                }
            }
        }

        m_tempTex.Apply();
        // The PNG is written to a fixed path under Application.dataPath, replacing any file
        // already there.
        byte[] bytes = m_tempTex.EncodeToPNG();
        System.IO.File.WriteAllBytes(Application.dataPath + "/Resources/ui/@ui_tuiguan/Atlas/citymask.png", bytes);

        Debug.Log(count);
    }


    void ModifyPic()
    {
        // Marks pixels whose id is above m_curId with an alpha that grows with how many of the
        // nine samples are above it, and saves a PNG.
        if (m_mode == MT_Mode.MTM_Part)
        {
            return;
        }
        int count = 0;
        int off = 1;
        Color[] curColors = MemoryManage.Create<Color[]>(new Color[8 + 1]);
        int[] colors = MemoryManage.Create<int[]>(new int[8 + 1]);
        float[] aphlas = MemoryManage.Create<float[]>(new float[8 + 1]);
        int haveBlack = 0;

        if (m_tex != null)
        {
            for (int i = 0; i < m_tex.height; i++)
            {
                for (int j = 0; j < m_tex.width; j++)
                {
                    haveBlack = 0;
                    // Uses a fixed off of 1 instead of posOff, so InitPos does not affect this
                    // routine.
                    curColors[0] = m_tex.GetPixel(j, i);
                    curColors[1] = m_tex.GetPixel(j + off, i);
                    curColors[2] = m_tex.GetPixel(j - off, i);
                    curColors[3] = m_tex.GetPixel(j, i + off);
                    curColors[4] = m_tex.GetPixel(j, i - off);
                    curColors[5] = m_tex.GetPixel(j + off, i + off);
                    curColors[6] = m_tex.GetPixel(j + off, i - off);
                    curColors[7] = m_tex.GetPixel(j - off, i - off);
                    curColors[8] = m_tex.GetPixel(j - off, i + off);
                    for (int s = 0; s < curColors.Length; s++)
                    {
                        colors[s] = CalcID(curColors[s]);
                        if (m_curId < colors[s])
                        {
                            aphlas[s] = 1;
                            haveBlack++;
                        }
                        else
                        {
                            aphlas[s] = 0;
                        }
                    }
                    if (aphlas[0] == 1)
                    {
                        // The count includes the centre, so it runs from 1 to 9 and alpha from 0.1
                        // to 0.9; four higher samples give 0.4. Pixels with a lower centre keep
                        // their own alpha.
                        curColors[0].a = 0.1f * haveBlack;
                    }

                    m_tempTex.SetPixel(j, i, curColors[0]);
                }
            }
        }

        m_tempTex.Apply();
        byte[] bytes = m_tempTex.EncodeToPNG();
        System.IO.File.WriteAllBytes(Application.dataPath + "/Resources/ui/@ui_tuiguan/Atlas/test.png", bytes);

        Debug.Log(count);
    }
    void ReloadTex()
    {
        if (m_tempTex != null)
        {
        }
    }
    void ModifyPicEdge()
    {
        // Writes every pixel as red with alpha 0.1 times the number of the nine samples whose id
        // is above m_curId, so a pixel with none becomes fully transparent.
        if (m_mode == MT_Mode.MTM_Part)
        {
            return;
        }
        int count = 0;
        int off = 1;
        Color[] curColors = MemoryManage.Create<Color[]>(new Color[8 + 1]);
        int[] colors = MemoryManage.Create<int[]>(new int[8 + 1]);
        float[] aphlas = MemoryManage.Create<float[]>(new float[8 + 1]);
        int haveBlack = 0;

        if (m_tex != null)
        {
            for (int i = 0; i < m_tex.height; i++)
            {
                for (int j = 0; j < m_tex.width; j++)
                {
                    haveBlack = 0;
                    curColors[0] = m_tex.GetPixel(j, i);
                    curColors[1] = m_tex.GetPixel(j + off, i);
                    curColors[2] = m_tex.GetPixel(j - off, i);
                    curColors[3] = m_tex.GetPixel(j, i + off);
                    curColors[4] = m_tex.GetPixel(j, i - off);
                    curColors[5] = m_tex.GetPixel(j + off, i + off);
                    curColors[6] = m_tex.GetPixel(j + off, i - off);
                    curColors[7] = m_tex.GetPixel(j - off, i - off);
                    curColors[8] = m_tex.GetPixel(j - off, i + off);
                    for (int s = 0; s < curColors.Length; s++)
                    {
                        colors[s] = CalcID(curColors[s]);
                        if (m_curId < colors[s])
                        {
                            aphlas[s] = 1;
                            haveBlack++;
                        }
                        else
                        {
                            aphlas[s] = 0;
                        }
                    }

                    curColors[0] = MemoryManage.Create<Color>(new Color(1, 0, 0, 0));
                    curColors[0].a = 0.1f * haveBlack;
                    m_tempTex.SetPixel(j, i, curColors[0]);
                }
            }
        }

        m_tempTex.Apply();
        byte[] bytes = m_tempTex.EncodeToPNG();
        System.IO.File.WriteAllBytes(Application.dataPath + "/Resources/ui/@ui_tuiguan/Atlas/test.png", bytes);

        Debug.Log(count);
    }


    protected void ResetAll()
    {
        // Rereads the whole texture and resets the buffers and box for another StartCalcAll; it
        // does nothing in other modes.
        if (m_mode == MT_Mode.MTM_All)
        {
            if (m_tex != null)
            {
                m_pixels = m_tex.GetPixels();
                m_width = m_tex.width;
                m_height = m_tex.height;

                left = -1;
                right = -1;
                top = -1;
                bottom = -1;
                m_aphlas = MemoryManage.Create<float[]>(new float[m_pixels.Length]);
                m_dis = null;
                m_dis = MemoryManage.Create<float[]>(new float[m_pixels.Length]);
            }
            posList.Clear();
        }
    }

    private void InitPos(int off)
    {
        // Order: centre, right, left, up, down, then the four diagonals. The scans depend on the
        // centre being index 0.
        posOff[0] = MemoryManage.Create<Vector2>(new Vector2(0, 0));
        posOff[1] = MemoryManage.Create<Vector2>(new Vector2(off, 0));
        posOff[2] = MemoryManage.Create<Vector2>(new Vector2(-off, 0));
        posOff[3] = MemoryManage.Create<Vector2>(new Vector2(0, off));
        posOff[4] = MemoryManage.Create<Vector2>(new Vector2(0, -off));
        posOff[5] = MemoryManage.Create<Vector2>(new Vector2(off, off));
        posOff[6] = MemoryManage.Create<Vector2>(new Vector2(off, -off));
        posOff[7] = MemoryManage.Create<Vector2>(new Vector2(-off, -off));
        posOff[8] = MemoryManage.Create<Vector2>(new Vector2(-off, off));
    }

    protected void Clear()
    {
        // Drops the per-run buffers; every Calc pass reads them, so Init or Reset must refill them
        // before the next run.
        m_aphlas = null;
        m_dis = null;
        m_pixels = null;
        posList.Clear();
    }

    public void SetInfo(int curId = 1, int lineSize = 5, TTType type = TTType.TT_NEI, int pointNum = 0, int off = 1)
    {
        // Changes the comparison settings and offsets without rereading any pixels, so the buffers
        // must still be filled when the next Calc runs.
        m_OutLineType = type;
        m_pointNum = pointNum;
        m_lineSize = lineSize;
        m_curId = curId;
        InitPos(off);
    }

    protected int CalcID(Color c)
    {
        // With each channel a multiple of 0.2, the channel times 5 is a digit from 0 to 5 and the
        // sum is a base-6 id from 0 to 215, e.g. (1,0,0) gives 180 and (0,0,1) gives 5. The cast
        // truncates, so off-grid channels fall to a lower id.
        float r = c.r * 5 * 36 + c.g * 5 * 6 + c.b * 5;
        if (r == 0)
        {
            // Black would give 0 and is moved to 215, the same id as white (1,1,1).
            return 215;
        }
        return (int)r;
    }

    protected bool SerialColor(Color c, out Color oc)
    {
        // Checks that each channel is a multiple of 51 out of 255 and snaps any that are not
        // upward. For example, 100 becomes (151 / 51) * 0.2 = 0.4, and 50 becomes 0.2. It returns
        // true only when no channel needed snapping, and oc is set in both cases.
        int count = 0;
        int r = 0;
        int g = 0;
        int b = 0;
        r = (int)(c.r * 255);
        g = (int)(c.g * 255);
        b = (int)(c.b * 255);
        if (r % 51 != 0)
        {
            c.r = (r + 51) / 51 * 0.2f;
            count++;
        }
        if (g % 51 != 0)
        {
            c.g = (g + 51) / 51 * 0.2f;
            count++;
        }
        if (b % 51 != 0)
        {
            c.b = (b + 51) / 51 * 0.2f;
            count++;
        }
        oc = c;
        if (count > 0)
        {
            return false;
        }
        return true;
    }


    //封装一下方便位置转换
    protected Color GetPixel(int i, int j)
    {
        // Reads a pixel of the block by column i and row j; anything outside the block reads as
        // black.
        if (i < 0 || i >= m_width || j < 0 || j >= m_height)
        {
            return Color.black;
        }
        int index = i + j * (m_width);
        return m_pixels[index];
    }

    //设置颜色
    protected void SetPixel(int i, int j, Color c)
    {
        // Ignores writes outside the block.
        if (i < 0 || i >= m_width || j < 0 || j >= m_height)
        {
            return;
        }
        int index = i + j * (m_width);
        m_pixels[index] = c;
    }


    protected float GetAphla(int i, int j)
    {
        // Outside the block, and for the -1 marker, this reads as fully opaque.
        if (i < 0 || i >= m_width || j < 0 || j >= m_height)
        {
            return 1;
        }
        int index = i + j * (m_width);
        if (m_aphlas[index] >= 0)
        {
            return m_aphlas[index];
        }
        return 1;
    }

    protected void SetAphla(int i, int j, float a)
    {
        // Ignores writes outside the block, which lets the scans pass unchecked coordinates.
        if (i < 0 || i >= m_width || j < 0 || j >= m_height)
        {
            return;
        }
        int index = i + j * (m_width);
        m_aphlas[index] = a;
    }
    protected void SetLeft(int i)
    {
        // The first call replaces the -1 marker; after that only smaller columns win.
        if (left < 0 || left > i)
        {
            left = i;
        }
    }
    protected void SetRight(int i)
    {
        // -1 is below every column, so the first call always sets it; later only larger columns
        // win.
        if (right < i)
        {
            right = i;
        }
    }
    protected void SetTop(int i)
    {
        // Same rule as SetLeft, for rows.
        if (top < 0 || top > i)
        {
            top = i;
        }
    }
    protected void SetBottom(int i)
    {
        // Same rule as SetRight, for rows.
        if (bottom < i)
        {
            bottom = i;
        }
    }


    protected void SetDis(int i, int j, float dis)
    {
        // Ignores writes outside the block.
        if (i < 0 || i >= m_width || j < 0 || j >= m_height)
        {
            return;
        }
        int index = i + j * (m_width);
        m_dis[index] = dis;
    }

    private float CalcAphlaByDis(int i, int j)
    {
        if (m_mode == MT_Mode.MTM_All)
        {
            // All branch: the edge of the block reads as opaque, a skipped pixel as transparent,
            // and any other pixel as distance / m_lineSize.
            if (i < 0 || i >= m_width || j < 0 || j >= m_height)
            {
                return 1;
            }
            int index = i + j * (m_width);
            if (m_dis[index] >= 0)
            {
                if(m_dis[index] == 0)
                {
                    return 0;
                }
                return m_dis[index] / m_lineSize;
            }
            else
            {
                return 0;
            }
        }
        else if (m_mode == MT_Mode.MTM_Part)
        {
            // Part branch: the edge of the block reads as transparent, and distances beyond
            // m_lineSize fade to 0.
            if (i < 0 || i >= m_width || j < 0 || j >= m_height)
            {
                return 0;
            }
            int index = i + j * (m_width);
            if (m_dis[index] >= 0)
            {
                if (m_dis[index] == 0)
                {
                    return 1;
                }
                if (m_dis[index] > m_lineSize)
                {
                    return 0;
                }
                // Example with m_lineSize 5: distance 2 gives 1 - 0.4 = 0.6.
                return 1 - m_dis[index] / m_lineSize;
            }
            else
            {
                // For a negative distance every branch below ends in 0.
                if (m_OutLineType == TTType.TT_NEI)
                {
                    return 0;
                }
                else if (m_OutLineType == TTType.TT_WAI)
                {
                    if (m_dis[index] >= 0)
                    {
                        if (m_dis[index] == 0)
                        {
                            return 1;
                        }

                        return 1 - m_dis[index] / m_lineSize;
                    }
                    return 0;
                }
                else if (m_OutLineType == TTType.TT_DD)
                {
                    if (m_dis[index] >= 0)
                    {
                        if (m_dis[index] == 0)
                        {
                            return 1;
                        }

                        return 1 - m_dis[index] / m_lineSize;
                    }
                    return 0;
                }
                return 0;
            }
        }
        // Any other mode, PartScratch included, logs and returns 0.
        Debug.Log("m_mode "+ m_mode + " not have CalcAphlaByDis ");
        return 0;
    }
    protected void SetOutLineDis(int n, int m, int ox, int oy)
    {
        // Lowers the distance of the pixel at offset (ox, oy) from edge point (n, m) to their
        // Euclidean distance; the point itself and anything outside the block are skipped.
        if (ox == 0 && oy == 0)
        {
            return;
        }
        if (n < 0 || n >= m_width || m < 0 || m >= m_height)
        {
            return;
        }

        int x = n + ox;
        int y = m + oy;

        if (x < 0 || x >= m_width || y < 0 || y >= m_height)
        {
            return;
        }
        int index1 = x + y * (m_width);
        // A negative distance marks a pixel on the side that must not fade, so it is left alone.
        if (m_dis[index1] < 0)
        {
            return;
        }
        // Example: offset (3, 4) gives sqrt(9 + 16) = 5, which replaces the stored value only if
        // that value is larger.
        float t = Mathf.Sqrt(Mathf.Pow(Mathf.Abs(ox), 2) + Mathf.Pow(Mathf.Abs(oy), 2));
        if (m_dis[index1] > t)
        {
            m_dis[index1] = t;
        }
    }
}
