/*
 * Paints 8x8 marker blocks onto a texture. InitAll stores the target texture, a source texture and
 * two position lists, samples one 8x8 block from the source, makes a half-alpha copy of it and a
 * transparent 64-pixel block, then calls StartCalcAll. StartCalcAll clears a 512x512 area, stamps
 * the opaque block at each pList position and the faded block at each pGList position, copies the
 * accepted positions into posList, and uploads the result with Apply. The cached pixel arrays are
 * built only while they are null, so a new source texture takes effect only after Clear. InitAll
 * must run before StartCalcAll, because it is what sets pList and pGList.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModifyZhenFaTex {
    protected Texture2D m_tex = null;
    protected Texture2D m_texSolider =null;
    protected int widgetW = -1;
    protected int widgetH = -1;
    /// <summary>
    /// 64 colours sampled once from the 8x8 block at (4,4) of the source texture.
    /// </summary>
    protected Color[] m_pixelsSolider = null;
    /// <summary>
    /// Same colours with alpha halved, so an alpha of 0.8 becomes 0.4.
    /// </summary>
    protected Color[] m_pixelsGSolider = null;
    protected Color[] m_ClearColor = null;
    /// <summary>
    /// Holds accepted positions: pList entries from index 0 and pGList entries from index
    /// pList.Count. Entries are updated in place across calls and appended when the list is too
    /// short.
    /// </summary>
    protected List<ZhenFaPixelPos> posList = new List<ZhenFaPixelPos>();

    private List<ZhenFaPixelPos> pList = null;
    private List<ZhenFaPixelPos> pGList = null;
    public void InitAll(Texture2D tex, Texture2D texSolider, int widget_W, int widget_H, List<ZhenFaPixelPos> poList, List<ZhenFaPixelPos> poGList)
    {
        if (tex == null)
        {
            Debug.LogError(" ModifyZhenFaTex InitAll  tex == null");
            return;
        }
        m_tex = tex;
        m_texSolider = texSolider;
        widgetW = widget_W;
        widgetH = widget_H;
        pList = poList;
        pGList = poGList;
        if (m_pixelsSolider == null)
        {
            m_pixelsSolider =m_texSolider.GetPixels(4, 4, 8, 8);
        }
        if (m_pixelsGSolider == null)
        {
            m_pixelsGSolider = MemoryManage.Create<Color[]>(new Color[m_pixelsSolider.Length]);
            for (int i = 0; i < m_pixelsSolider.Length; i++)
            {
                m_pixelsGSolider[i] = m_pixelsSolider[i];
                m_pixelsGSolider[i].a = m_pixelsGSolider[i].a*0.5f;
            }
        }
        if(m_ClearColor == null)
        {
            // 64 entries, one 8x8 block, each set to fully transparent black.
            m_ClearColor = MemoryManage.Create<Color[]>(new Color[64]);
            Color c = MemoryManage.Create<Color>(new Color(0, 0, 0, 0));
            for (int i=0; i<m_ClearColor.Length; i++)
            {
                m_ClearColor[i] = c;
            }
        }
        StartCalcAll();
    }
    public void StartCalcAll()
    {
        

        // 64 by 64 tiles of 8 pixels cover 512x512, so blocks stamped by an earlier call are
        // erased before new ones are drawn.
        for (int m = 0; m < 64; m++)
        {
            for (int n = 0; n < 64; n++)
            {
                m_tex.SetPixels(n * 8, m * 8, 8, 8, m_ClearColor);

            }
        }

       
        for (int i = 0; i < pList.Count; i++)
        {
            // m is used as x and n as y. A block is drawn only if its far edge stays under 512: m
            // = 503 gives 511 and is drawn, m = 504 gives 512 and is skipped, and negative values
            // are skipped.
            if (pList[i].m+8 >= 512 || pList[i].n + 8>= 512 || pList[i].m < 0 || pList[i].n < 0)
            {
                continue;
            }
            m_tex.SetPixels(pList[i].m, pList[i].n, 8, 8, m_pixelsSolider);
            // New entries get isBlack true, while reused entries copy isBlack from the source
            // position.
            if(posList.Count<= i)
            {
                posList.Add(MemoryManage.Create<ZhenFaPixelPos>(new ZhenFaPixelPos(pList[i].m, pList[i].n, true)));
            }
            else
            {
                posList[i].m = pList[i].m;
                posList[i].n = pList[i].n;
                posList[i].isBlack = pList[i].isBlack;
            }
           
        }

       
        for (int i = 0; i < pGList.Count; i++)
        {
            if (pGList[i].m + 8 >= 512 || pGList[i].n + 8 >= 512 || pGList[i].m < 0 || pGList[i].n < 0)
            {
                continue;
            }
            m_tex.SetPixels(pGList[i].m, pGList[i].n, 8, 8, m_pixelsGSolider);
            // Entries here are offset by pList.Count, and new ones get isBlack false.
            if (posList.Count <= i+ pList.Count)
            {
                posList.Add(MemoryManage.Create<ZhenFaPixelPos>(new ZhenFaPixelPos(pGList[i].m, pGList[i].n, false)));
            }
            else
            {
                posList[i + pList.Count].m = pGList[i].m;
                posList[i + pList.Count].n = pGList[i].n;
                posList[i + pList.Count].isBlack = pGList[i].isBlack;
            }
        }
        
        // Apply sends all the SetPixels changes to the GPU at once; without it the texture keeps
        // showing its old pixels.
        m_tex.Apply();
    }
    public void Clear()
    {
        m_tex = null;
        m_texSolider = null;
        m_ClearColor = null;
        if(pList!=null)
        {
            // pList and pGList hold the caller's own list objects, so this also empties them for
            // the caller.
            pList.Clear();
        }
        if (pGList != null)
        {
            pGList.Clear();
        }
        if(posList!=null)
        {
            posList.Clear();
        }
        m_pixelsSolider = null;
        m_pixelsGSolider = null;
    }
}
