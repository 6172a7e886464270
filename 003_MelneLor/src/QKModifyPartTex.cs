/*
 * Drives a ModifyTex helper against the UITexture on this object, in part or scratch mode as
 * chosen by Scratch. Start sets the helper up once. Afterwards, raising isUpdata makes the next
 * Update re-initialise the helper with the current field values and start the calculation, once
 * per raise.
 */
using UnityEngine;

public class QKModifyPartTex : MonoBehaviour 
{
    /// <summary>
    /// 挖除的碎片
    /// </summary>
    public Texture2D m_tex;

    /// <summary>
    /// 目标图片
    /// </summary>
    public Texture2D m_tempTex;

    /// <summary>
    /// 挖除开始X坐标
    /// </summary>
    public int m_startX;

    /// <summary>
    /// 挖除开始Y坐标
    /// </summary>
    public int m_startY;

    int m_width;

    int m_height;

    public TTType m_Type;

    public bool isUpdata = false;

    public int m_off = 1;

    public int m_lineSize = 5;

    public int m_pointNum;

    public int m_curId = 10;

    ModifyTex m_modifyPartTex;

    public bool Scratch = false;
    // Use this for initialization
    void Start ()
    {
        UITexture uiTexture = this.gameObject.GetComponent<UITexture>();

        // Requires a UITexture on the same object whose main texture is a Texture2D, otherwise the
        // cast or the access throws.
        m_tempTex = (Texture2D)uiTexture.mainTexture;

        m_modifyPartTex = MemoryManage.Create<ModifyTex>(new ModifyTex());

        if (!Scratch)
        {
            m_modifyPartTex.InitPart(m_tex, uiTexture, m_curId, m_lineSize, m_Type, m_pointNum, m_off);
        }
        else
        {
            m_modifyPartTex.InitPartScratch(m_tex, uiTexture, m_curId, m_lineSize, m_Type, m_pointNum, m_off);
        }
    }

    // Update is called once per frame
    void Update ()
    {
        if (isUpdata == true)
        {
            // The flag is cleared first, so one request triggers exactly one run even if the
            // fields change later.
            isUpdata = false;
            if (m_modifyPartTex != null)
            {
                
                if (!Scratch)
                {
                    UITexture uiTexture = this.gameObject.GetComponent<UITexture>();
                    m_modifyPartTex.InitPart(m_tex, uiTexture, m_curId, m_lineSize, m_Type, m_pointNum, m_off);
                    // Init is repeated before SetInfo so that changes made since Start to the
                    // piece, id, line size, type, point count or offset take effect.
                    m_modifyPartTex.SetInfo(m_curId, m_lineSize, m_Type, m_pointNum, m_off);
                    m_modifyPartTex.StartCalcPart();
                }
                else
                {
                    UITexture uiTexture = this.gameObject.GetComponent<UITexture>();
                    m_modifyPartTex.InitPartScratch(m_tex, uiTexture, m_curId, m_lineSize, m_Type, m_pointNum, m_off);
                    m_modifyPartTex.SetInfo(m_curId, m_lineSize, m_Type, m_pointNum, m_off);
                    m_modifyPartTex.StartCalcPartScratch();
                }
            }
        }
    }

}
