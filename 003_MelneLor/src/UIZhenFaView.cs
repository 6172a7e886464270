using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The formation (zhenfa) preview: a grid of SetSize's columns and rows, filled row by row from
/// FormationHeroList's characters ('0' empty, 'H' a hero, a digit a soldier cell that the given
/// quality unlocks). ResetZhenFa paints the soldier cells as 8x8 blocks on ZhenFaTex (lit, or grey
/// when the quality is below the cell's) and puts a copy of HeroTemplate on each hero cell, named
/// "hero_" and its number in the list (GetObj finds it).
/// </summary>
public class UIZhenFaView : MonoBehaviour
{
    public GameObject HeroTemplate;
    public GameObject ArmyTemplate;
    public GameObject ArmyTemplateGray;
    public GameObject Constrict;
    public UITexture ZhenFaTex;
    public UITexture ZhenFaTexSolider;
    // The grid's first cell on the texture (pixels) and on the view (hero copies).
    public int xOffset;
    public int yOffset;
    public int xNewOffset;
    public int yNewOffset;
    // Set when the list or size changed: the next frame redraws.
    public bool isUpdate;

    ModifyZhenFaTex m_ModifyZFTex = new ModifyZhenFaTex();
    public ModifyZhenFaTex ModifyZFTex { get { return m_ModifyZFTex; } }

    int m_CellSize = 8;
    int m_Cols;
    int m_Rows;
    short m_Quality = -1;
    char[] m_List = new char[0];
    Dictionary<string, GameObject> m_Objs = new Dictionary<string, GameObject>();

    public void SetTemplate(GameObject heroTemp, GameObject soldierTemp)
    {
        HeroTemplate = heroTemp;
        ArmyTemplate = soldierTemp;
    }

    public void SetSize(int bigX, int x, int y)
    {
        m_CellSize = bigX;
        m_Cols = x;
        m_Rows = y;
        isUpdate = true;
    }

    public void FormationHeroList(char[] list)
    {
        m_List = list;
        isUpdate = true;
    }

    public GameObject GetObj(string key)
    {
        GameObject obj;
        m_Objs.TryGetValue(key, out obj);
        return obj;
    }

    void Update()
    {
        if (isUpdate)
            ResetZhenFa(m_Quality);
    }

    /// <summary>
    /// Redraws the grid; quality -1 lights every soldier cell.
    /// </summary>
    public void ResetZhenFa(short quality)
    {
        isUpdate = false;
        m_Quality = quality;
        foreach (GameObject obj in m_Objs.Values)
            if (obj != null) Destroy(obj);
        m_Objs.Clear();

        List<ZhenFaPixelPos> lit = new List<ZhenFaPixelPos>();
        List<ZhenFaPixelPos> grey = new List<ZhenFaPixelPos>();
        int cells = m_Cols * m_Rows;
        for (int i = 0; i < m_List.Length && i < cells; i++)
        {
            int col = i % m_Cols;
            int row = i / m_Cols;
            char c = m_List[i];
            if (c == 'H' || c == 'h')
            {
                if (HeroTemplate == null) continue;
                GameObject hero = Instantiate(HeroTemplate);
                hero.name = "hero_" + i;
                hero.transform.SetParent(transform, false);
                hero.transform.localPosition = new Vector3(xNewOffset + col * m_CellSize, yNewOffset - row * m_CellSize, 0f);
                hero.SetActive(true);
                m_Objs[hero.name] = hero;
            }
            else if (c > '0' && c <= '9')
            {
                ZhenFaPixelPos pos = new ZhenFaPixelPos(xOffset + col * m_CellSize, yOffset + row * m_CellSize, true);
                if (quality < 0 || c - '0' <= quality) lit.Add(pos);
                else { pos.isBlack = false; grey.Add(pos); }
            }
        }

        if (ZhenFaTex != null && ZhenFaTexSolider != null)
            m_ModifyZFTex.InitAll(ZhenFaTex.mainTexture as Texture2D, ZhenFaTexSolider.mainTexture as Texture2D, ZhenFaTex.width, ZhenFaTex.height, lit, grey);
    }
}
