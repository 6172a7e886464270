/*
 * Builds a two-triangle quad for an NGUI widget that shows one rectangle of a large map texture,
 * and tags each quad with a numeric ID encoded as a color. Start builds and scales the mesh,
 * parses the ID from the GameObject name and registers the quad in a static ID table. The UV
 * helpers then derive the map rectangle from the local position and widget size. SetColorID and
 * GetColorID convert between IDs and base-6 colors, and Get looks quads up by ID until OnDestroy
 * removes them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshCollider))]
[RequireComponent(typeof(UITexture))]
[RequireComponent(typeof(MeshFilter))]
[ExecuteInEditMode]
public class QKUIQuad : MonoBehaviour {
    private Vector2 topPoint;
    private Vector2 bottomPoint;
    private Vector2 leftPoint;
    private Vector2 rightPoint;

    private Mesh m_mesh;
    private MeshCollider m_meshCollider;
    private UIWidget m_widget;
    private UITexture m_tex;

    /// <summary>
    /// Pixel size of the whole map; GetUVS divides by both components.
    /// </summary>
    public Vector2 m_mapSize = new Vector2(5632, 3584);

    public Color changeColor;
    public float colorShow = 1.0f;
    public int m_ID;
    public bool isShowLine;

    /// <summary>
    /// Buffer reused by every GetUVS call.
    /// </summary>
    private Vector2[] temp_uvs = new Vector2[4];

    /// <summary>
    /// 全部Quad管理
    /// </summary>
    private static Dictionary<int, QKUIQuad> m_quadDict = new Dictionary<int, QKUIQuad>();

    /// <summary>
    /// When false, the next quad to run Start logs the ID color table once and resets this to true.
    /// </summary>
    public static bool isOpen = true;
    /// <summary>
    /// Assigns the mesh, collider, widget and texture references that the other methods need, so
    /// they do little or nothing before it runs.
    /// </summary>
    private void Start()
    {
        topPoint = new Vector2(0,0);
        bottomPoint = new Vector2(1, 1);
        leftPoint = new Vector2(1, 0);
        rightPoint = new Vector2(0, 1);

        MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();
        if(meshFilter == null)
            return;

        // Unit square centered on the origin; indices line up with the uv array, and the two
        // triangles share the 0–1 diagonal.
        List<Vector3> verticesList = new List<Vector3>();
        verticesList.Add(new Vector3(-0.5f, -0.5f, 0));
        verticesList.Add(new Vector3(0.5f, 0.5f, 0));
        verticesList.Add(new Vector3(0.5f, -0.5f, 0));
        verticesList.Add(new Vector3(-0.5f, 0.5f, 0));

        Vector2[] uvs = new Vector2[4];
        uvs[0] = topPoint;
        uvs[1] = bottomPoint;
        uvs[2] = leftPoint;
        uvs[3] = rightPoint;

        int[] faces = new int[6];
        faces[0] = 0;
        faces[1] = 1;
        faces[2] = 2;

        faces[3] = 1;
        faces[4] = 0;
        faces[5] = 3;

        meshFilter.sharedMesh = new Mesh();
        meshFilter.sharedMesh.vertices =verticesList.ToArray();
        meshFilter.sharedMesh.triangles = faces;
        meshFilter.sharedMesh.uv = uvs;

        m_meshCollider = gameObject.GetComponent<MeshCollider>();
        m_widget = gameObject.GetComponent<UIWidget>();
        m_tex = gameObject.GetComponent<UITexture>();
      
        m_mesh = meshFilter.mesh;
       
        UpdateMeshUVS();
       
        List<Vector3> vlist = new List<Vector3>();
        for (int i = 0; i < m_mesh.vertices.Length; i++)
        {
            // A 200x100 widget turns (0.5, 0.5) into (100, 50); z is pulled back by depth*0.01, so
            // higher depths sit further toward -z.
            Vector3 temp = new Vector3(m_mesh.vertices[i].x * m_widget.width, m_mesh.vertices[i].y * m_widget.height, transform.localPosition.z - m_widget.depth*0.01f);
            vlist.Add(temp);
        }

        

        List<Vector3> colliderList = new List<Vector3>();
        for (int i = 0; i < vlist.Count; i++) 
        {
            Vector3 temp = new Vector3(vlist[i].x, vlist[i].y, vlist[i].z - 5);
            colliderList.Add(temp);
        }

        m_mesh.vertices = vlist.ToArray();
        meshFilter.sharedMesh.vertices = vlist.ToArray();
        m_meshCollider.sharedMesh = m_mesh;
        m_meshCollider.sharedMesh.vertices = colliderList.ToArray();

        // Expects five leading characters followed by an integer; any other name makes Substring
        // or int.Parse throw.
        m_ID = int.Parse(gameObject.name.Substring(5, gameObject.name.Length - 5));
        SetColorID(m_ID);
        m_meshCollider.enabled = false;
        gameObject.layer = LayerMask.NameToLayer(QKUIClickColor.layer);

        if (!isOpen)
        {
            string tempStr = GetAllIDColor();
            Debug.LogError(tempStr);
            isOpen = true;
        }
        gameObject.layer = LayerMask.NameToLayer("Quad");

    }
    /// <summary>
    /// Resets the layer every frame, overriding other assignments.
    /// </summary>
    void Update()
    {
        gameObject.layer = LayerMask.NameToLayer("Quad");
       
    }
    /// <summary>
    /// Mesh.uv returns a copy, so the array must be written back for the change to apply.
    /// </summary>
    private void UpdateMeshUVS() 
    {
        Vector2[] uvs = m_mesh.uv;
        SetFaceTexture(uvs);
        m_mesh.uv = uvs;
    }
    /// <summary>
    /// The computed corners only feed the UITexture's uvRect; the returned array is then reset to
    /// the fixed corner UVs.
    /// </summary>
    private Vector2[] GetUVS()
    {
        if (m_widget != null)
        {
            Vector3 leftBottom = transform.localPosition + new Vector3(-m_widget.width / 2, -m_widget.height / 2, 0);
            Vector3 rightTop = transform.localPosition + new Vector3(m_widget.width / 2, m_widget.height / 2, 0);
            Vector3 leftTop = transform.localPosition + new Vector3(-m_widget.width / 2, m_widget.height / 2, 0);
            Vector3 rightBottom = transform.localPosition + new Vector3(m_widget.width / 2, -m_widget.height / 2, 0);

            // Adding the map height moves local y into texture space: at (100, -200) with a
            // 200x100 widget, lower-left (0, -250) becomes (0, 3334), giving UV y = 3334/3584 ≈
            // 0.93.
            leftBottom.y = m_mapSize.y + leftBottom.y;
            rightTop.y = m_mapSize.y + rightTop.y;
            leftTop.y = m_mapSize.y + leftTop.y;
            rightBottom.y = m_mapSize.y + rightBottom.y;

            temp_uvs[0] = new Vector2(leftBottom.x / m_mapSize.x, leftBottom.y / m_mapSize.y);
            temp_uvs[1] = new Vector2(rightTop.x / m_mapSize.x, rightTop.y / m_mapSize.y);
            temp_uvs[2] = new Vector2(leftTop.x / m_mapSize.x, leftTop.y / m_mapSize.y);
            temp_uvs[3] = new Vector2(rightBottom.x / m_mapSize.x, rightBottom.y / m_mapSize.y);

            if (m_tex != null)
            {
                // In the example above the rect is 200/5632 ≈ 0.036 wide.
                Rect rect = new Rect(temp_uvs[0].x, temp_uvs[0].y, (m_widget.width / m_mapSize.x), (m_widget.height / m_mapSize.y));
                m_tex.uvRect = rect;
            }
            
        }

        temp_uvs[0] = topPoint;
        temp_uvs[1] = bottomPoint;
        temp_uvs[2] = leftPoint;
        temp_uvs[3] = rightPoint;
        return temp_uvs;
    }
    private void SetFaceTexture(Vector2[] uvs) 
    {

       Vector2[] pointUvs = GetUVS();
        uvs[0] = pointUvs[0];
        uvs[1] = pointUvs[1];
        uvs[2] = pointUvs[2];
        uvs[3] = pointUvs[3];
    
    }

    public void SetShaderInfo(Material mat)
    {
        if (mat != null)
        {
        }
        else
        {
            
        }
    }
    /// <summary>
    /// Recomputes only the UVs and texture rect; the mesh vertices keep the size they got in Start.
    /// </summary>
    public void SetSize(int w, int h) 
    {
        if (m_widget != null) 
        {
            m_widget.width = w;
            m_widget.height = h;
            UpdateMeshUVS();
        }
        else 
        {
        
        }
    }
    /// <summary>
    /// Enabling shows the texture, then starts the part calculation and the copy-quad setup for
    /// this ID, in that order; disabling just hides the texture.
    /// </summary>
    public void SetColliderEnable(bool isEnable) 
    {
        if (m_meshCollider != null)
        {
            m_meshCollider.enabled = isEnable;

            if (m_tex != null) 
            {
                UpdateMeshUVS();
                m_tex.enabled = isEnable;
                if (isEnable)
                {
                    ModifyTex.Single.InitPart(QKUIClickColor.Single.m_tex, m_tex, m_ID, 3, TTType.TT_NEI, 0, 1);
                    ModifyTex.Single.StartCalcPart();
                    QKUICopyQuad.Single.Init(m_ID, this, m_tex);
                    
                }
            }
        }
    }
    public void SetColorID(int ID) 
    {
        if (ID > 0)
        {
            m_ID = ID;
            // Base-6 digits map to channels in steps of 0.2: 43 gives 1, 1, 1 and color (0.2, 0.2,
            // 0.2). IDs 1–215 keep every channel within 0..1; IDs of zero or below change nothing.
            int a = ID / 36;
            int b = (ID % 36) / 6;
            int c = ID % 6;
          
            changeColor = new Color(a * 0.2f, b * 0.2f, c * 0.2f, 1.0f);
            // A later quad that claims the same ID replaces the earlier one.
            if (!m_quadDict.ContainsKey(ID))
            {
                m_quadDict.Add(ID, this);
            }
            else
            {
               
                if (m_quadDict[ID] != this)
                {
                    m_quadDict.Remove(ID);
                    m_quadDict[ID] = this;
                }
            }
        }
        else 
        {
           
        }
    }
    /// <summary>
    /// Writes one line per ID from 0 to 215, with channels scaled to 0..255.
    /// </summary>
    public string GetAllIDColor() 
    {
        string str = string.Empty;
        for (int ID = 0; ID < 216;ID++ )
        {
            int a = ID / 36;
            int b = (ID % 36) / 6;
            int c = ID % 6;
            Color changeColor = new Color(a * 0.2f, b * 0.2f, c * 0.2f, 1.0f);
            str += "[" + ID + "] = " + changeColor.r*255 + " " + changeColor.g * 255 + " " + changeColor.b * 255 + "                  " + changeColor + "\n";
        }
        
        return str;
    }

    /// <summary>
    /// Truncates each channel times 5: (0.2, 0.2, 0.2) gives 1 + 6 + 36 = 43, so a value just under
    /// a step drops to the lower digit.
    /// </summary>
    public static int GetColorID(Color c)
    {
        int a = (int)(c.r*5);
        int b = (int)(c.g*5);
        int d = (int)(c.b*5);
        int result = (d + b * 6 + a * 36);

        return result;
            
    
    }
    public void PlayAction()
    {
        if (m_widget != null)
        {
            m_widget.alpha = 1;
        }
        TweenAlpha tweenAlpha = gameObject.GetComponent<TweenAlpha>();
        if (tweenAlpha != null)
        {
            tweenAlpha.enabled = true;
        }
       
    }
    /// <summary>
    /// Returns null for unregistered IDs.
    /// </summary>
    public static QKUIQuad Get(int id) 
    {
        if (m_quadDict.ContainsKey(id))
        {
            return m_quadDict[id];
        }
        return null;    
    }
    /// <summary>
    /// Removes whatever entry is stored under this quad's m_ID.
    /// </summary>
    private void OnDestroy()
    {
        if (m_quadDict != null && m_quadDict.ContainsKey(m_ID))
        {
            m_quadDict.Remove(m_ID);
        }      
    }

}
