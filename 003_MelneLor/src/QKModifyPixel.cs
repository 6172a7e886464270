/*
 * Runs a ModifyTex helper over the whole UITexture on this object, re-running the calculation each
 * time isUpdata is raised.
 */
using UnityEngine;

public class QKModifyPixel : MonoBehaviour
{
    /// <summary>
    /// 挖除的碎片
    /// </summary>
    public Texture2D m_tex;

    /// <summary>
    /// 目标图片
    /// </summary>
    public Texture2D m_tempTex;

    public bool isUpdata = false;

    public int off = 1;

    public int lineSize = 5;

    int pointNum;

    public int m_curID = 1;

    ModifyTex m_modifyPixel;

    
    // Use this for initialization
    void Start()
    {
        UITexture uiTexture = this.gameObject.GetComponent<UITexture>();

        m_tempTex = (Texture2D)uiTexture.mainTexture;

        m_modifyPixel = MemoryManage.Create<ModifyTex>(new ModifyTex());
        m_modifyPixel.InitAll(m_tex, (Texture2D)uiTexture.mainTexture, lineSize, pointNum, off, 1);
    }

    // Update is called once per frame
    void Update()
    {
        if (isUpdata == true)
        {
            isUpdata = false;
            // Creates the helper on demand if Start has not done so, using the same setup as
            // Start.
            if (m_modifyPixel == null)
            {
                UITexture uiTexture = this.gameObject.GetComponent<UITexture>();
                m_tempTex = (Texture2D)uiTexture.mainTexture;
                m_modifyPixel = MemoryManage.Create<ModifyTex>(new ModifyTex());
                m_modifyPixel.InitAll(m_tex, (Texture2D)uiTexture.mainTexture, lineSize, pointNum, off, 1);
                
            }

            // Only the id and line size come from fields here, while the type, point count and
            // offset are fixed for this call.
            m_modifyPixel.SetInfo(m_curID, lineSize, TTType.TT_NEI, 0, 1);
            m_modifyPixel.StartCalcAll();
        }
    }
}
