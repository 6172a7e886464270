/*
 * Maps a tap on a cloud widget to a province by sampling a colour-coded texture. Update converts
 * the hit point to map coordinates and then to a pixel of m_tex, and QKUIQuad.GetColorID turns
 * that pixel's colour into an id that is posted as a quad click. GetProVinceID does the same
 * lookup for coordinates already in map space. SetProVinceID stores the selected id, which
 * SetShaderInfo writes to the cloud material's _QID on every render, and restarts the texture
 * recalculation.
 */
using UnityEngine;

public class QKUIClickColor : MonoBehaviour
{
    public Texture2D m_tex;
    public UITexture m_DriftCloud;
    public Camera uicam;
    public Vector2 m_MapSize = new Vector2(5632, 3584);
    public static string layer = "Quad";
    private static QKUIClickColor inst;
    private int m_ProvinceID = 1;
    private int lastupdate;

    private void Start()
    {
        // The static Single accessor returns whichever instance ran Start last.
        inst = this;

        uicam = GameObject.Find("/UIRoot/Camera_UI").GetComponent<Camera>();

        if (m_DriftCloud == null)
        {
            Transform tEffects = this.transform.Find("Texture");
            if (tEffects != null)
                m_DriftCloud = tEffects.gameObject.GetComponent<UITexture>();
        }
        if (m_DriftCloud != null)
            m_DriftCloud.onRender += SetShaderInfo;
    }

    private void Update()
    {
        // Makes sure touches are handled at most once per frame.
        if (lastupdate != Time.frameCount)
        {
            lastupdate = Time.frameCount;
        }
        else
        {
            return;
        }

        if (Input.touchCount <= 0)
        {
            return;
        }

        Vector3 pos = Vector3.zero;
        // Only the frame in which the first touch ends counts as a tap.
        if (Input.GetTouch(0).phase != TouchPhase.Ended)
        {
            return;
        }
        pos = Input.GetTouch(0).position;
        if (uicam == null)
        {
            uicam = GameObject.Find("/UIRoot/Camera_UI").GetComponent<Camera>();
        }
        Ray ray = uicam.ScreenPointToRay(pos);
        RaycastHit hit;
        // The ray is limited to the layer named by the static layer field and reaches out to
        // 100000 units.
        if (Physics.Raycast(ray, out hit, 100000, 1 << LayerMask.NameToLayer(layer)))
        {
            if (hit.collider.gameObject.name.IndexOf("cloud") != -1)
            {
                Vector3 pos2 = hit.collider.transform.localPosition;
                
                int w = hit.collider.gameObject.GetComponent<UIWidget>().width;
                int h = hit.collider.gameObject.GetComponent<UIWidget>().height;

                // textureCoord runs from 0 to 1 across the widget, so u*w - w/2 is the offset from
                // its centre. For example, w = 512 and u = 0.25 give 128 - 256 = -128 added to the
                // widget's local x.
                Vector3 pos3 = pos2 + new Vector3((w * hit.textureCoord.x) - w / 2, (h * hit.textureCoord.y) - h / 2, 0);
                // Local y runs downward into negative values, and adding the map height shifts it
                // into the 0 to height range. With the default 3584, a y of -1792 becomes 1792.
                pos3.y = m_MapSize.y + pos3.y;
                // Normalising by the map size and then scaling by the texture size lays the 5632 x
                // 3584 map over m_tex. Map x 2816 becomes 0.5, which lands on the texture's middle
                // column.
                Vector2 texpos = new Vector2(pos3.x / m_MapSize.x, pos3.y / m_MapSize.y);
                texpos.x = texpos.x * m_tex.width;
                texpos.y = texpos.y * m_tex.height;
                Color pcol = m_tex.GetPixel((int)texpos.x, (int)texpos.y);

                int quadid = QKUIQuad.GetColorID(pcol);
                // An id of 0 or less means the colour matches no quad, so nothing is posted.
                if (quadid > 0)
                {
                    QKUIQuad quad = QKUIQuad.Get(quadid);
                    if (quad != null)
                    {
                        QuadEvent.PostQuadClick(quad);
                    }
                }
            }
        }
    }

    public static QKUIClickColor Single
    {
        get { return inst; }
    }

    public int GetProVinceID(float x, float y)
    {
        // Stays 0 when m_tex is missing. x and y are used as given, without the y shift that
        // Update applies.
        int provinceid = 0;

        if (m_tex != null)
        {
            float real_x = (x / m_MapSize.x) * m_tex.width;
            float real_y = (y / m_MapSize.y) * m_tex.height;

            Color pcol = m_tex.GetPixel((int)real_x, (int)real_y);

            provinceid = QKUIQuad.GetColorID(pcol);
        }
        else
        {
            CLog.LogError("GetProVinceID tex is null");
        }

        return provinceid;
    }

    public void SetProVinceID(int ProvinceID, bool isPlay)
    {
        m_ProvinceID = ProvinceID;
        //摆云更新处理
        if (m_tex != null && m_DriftCloud != null && m_DriftCloud.mainTexture != null)
        {
            // isPlay only decides whether the copy animation plays; the recalculation below runs
            // either way once both textures exist.
            if (isPlay)
            {
                QKUICopyQuad.Single.Play();
            }
            ModifyTex.Single.InitAll(m_tex, m_DriftCloud.mainTexture as Texture2D, ProvinceID, 8, 0, 1);
            ModifyTex.Single.StartCalcAll();
        }
    }

    public void SetShaderInfo(Material mat)
    {
        if (mat != null)
            mat.SetInt("_QID", m_ProvinceID);
    }
}
