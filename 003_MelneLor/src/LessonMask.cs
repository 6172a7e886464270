/*
 * Builds a flat mesh covering a frame around the screen with a rectangular hole left open, and
 * gives the same geometry to its renderer and a MeshCollider, so the area outside the hole is
 * drawn over and takes raycasts while the hole stays clear. The hole comes straight from SetRect,
 * or from a target transform projected from the UI camera onto the mask's depth: CalcHitPoint
 * scales a fixed width and height by distance, and CalcTransRect uses a UIWidget's size. Update
 * can repeat these each frame, driven by three flags and the last target kept in trans.
 */
using UnityEngine;

public class LessonMask : MonoBehaviour {
    public Material m_mat;

    private Mesh m_mesh;
    private Mesh m_coliMesh;

    /// <summary>
    /// Divisor from world offsets to mask units; Awake replaces it with the x scale of /UIRoot when
    /// that object exists.
    /// </summary>
    public float scale = 0.003125f;
    public float width = 200;
    public float height = 150;
    MeshCollider mc;

    public Rect tempRect;
    public Transform trans;
    public Camera m_camera;

    private MeshRenderer m_mr;
    private bool m_isShowMat = true;
    public bool isUpdate = false;
    public bool isUpdateRect = false;
    public bool isUpdateWidget;
	// Use this for initialization
	void Awake () {
        // Both meshes live as long as the component and are refilled by every SetRect: one is
        // drawn, one feeds the collider.
        m_mesh = MemoryManage.Create(new Mesh());
        m_coliMesh = MemoryManage.Create(new Mesh());


        m_mr = gameObject.AddComponent<MeshRenderer>();
        m_mr.material = m_mat;

        mc = gameObject.AddComponent<MeshCollider>();
        Rigidbody rg = gameObject.AddComponent<Rigidbody>();
        rg.isKinematic = true;

        MeshFilter mf = gameObject.AddComponent<MeshFilter>();
        mf.mesh = m_mesh;

        GameObject uiRoot = GameObject.Find("/UIRoot");
        if (uiRoot != null)
        {
            scale = uiRoot.transform.localScale.x;
        }
    }

    public void CalcHitPoint(Transform tempTrans)
    {
        trans = tempTrans;
        if (m_camera == null)
        {
            m_camera = GameObject.Find("/UIRoot/Camera_UI").GetComponent<Camera>();
        }
        if (trans == null || m_camera == null)
        {
            return;
        }
        // 屏幕射线向量 = 目标点 - 屏幕射线起点
        Vector3 vec1 = trans.position - m_camera.transform.position;
        Vector3 vec2 = this.transform.position - m_camera.transform.position;

        if (vec1.normalized.z != 0)
        {
            // Distance along the camera-to-target direction at which the ray's z offset equals the
            // mask's z offset from the camera.
            float time = vec2.z / vec1.normalized.z;
            Vector3 hitPoint = vec1.normalized * time;
            Vector3 dif = hitPoint - this.transform.position;

            // The distance ratio shrinks the base size: with the mask half as far as the target,
            // lerp is 0.5 and the hole is 100 by 75. The rect is centred on dif, so if dif.x/scale
            // is 40 and w is 100, xMin is -10.
            float lerp = vec2.magnitude / vec1.magnitude;
            float w = width * lerp;
            float h = height * lerp;
            tempRect = MemoryManage.Create(new Rect(dif.x / scale - w / 2, dif.y / scale - h / 2, w, h));
        }
        // If the direction has no z component, the previous tempRect is applied again unchanged.
        SetRect(tempRect);
    }

    public void CalcTransRect(Transform tempTrans)
    {
        trans = tempTrans;
        if (m_camera == null)
        {
            GameObject obj = GameObject.Find("/UIRoot/Camera_UI");
            m_camera = obj == null ? null : obj.GetComponent<Camera>();
        }
        if (trans == null || m_camera == null)
        {
            return;
        }
        UIWidget comp2d = trans.GetComponent<UIWidget>();
        if (comp2d == null)
        {
            CLog.LogError("CalcTransRect widget == null" + trans.gameObject.name);
            return;
        }
        // 屏幕射线向量 = 目标点 - 屏幕射线起点
        Vector3 vec1 = trans.position - m_camera.transform.position;
        Vector3 vec2 = this.transform.position - m_camera.transform.position;

        if (vec1.normalized.z != 0)
        {
            float time = vec2.z / vec1.normalized.z;
            Vector3 hitPoint = vec1.normalized * time;
            Vector3 dif = hitPoint - this.transform.position;

            // The hole takes the widget's size, scaled by this mask's local scale rather than by
            // distance.
            float w = comp2d.width * base.transform.localScale.x;
            float h = comp2d.height * base.transform.localScale.y;
            tempRect = MemoryManage.Create(new Rect(dif.x / scale - w / 2, dif.y / scale - h / 2, w, h));
        }



        SetRect(tempRect);

    }


    void Update()
    {
        // The flags are independent; isUpdate and isUpdateWidget reuse trans from the last Calc
        // call and stop early while it is null.
        if (isUpdate)
        {
            CalcHitPoint(trans);
        }
        if (isUpdateRect)
        {
            SetRect(tempRect);
        }
        if (isUpdateWidget)
        {
            CalcTransRect(trans);
        }
    }

    void OnDestroy()
    {

    }


    public void SetRect(Rect rc)
    {
        // 包围盒 left bottom right top 作为参照
        CLog.Log("<color=#00ff00>lesson mask SetRect:"+rc.ToString()+"</color>");
        Rect rcBound = MemoryManage.Create(new Rect());
        float x = NGUITools.screenSize.x;
        float y = NGUITools.screenSize.y;
        rcBound.xMin = -x;
        rcBound.xMax = x;
        rcBound.yMin = -y;
        rcBound.yMax = y;


        Vector3[] vertexs = MemoryManage.Create(new Vector3[12]);

        // Vertices 0-7 lie on the outer frame and 8-11 are the hole's corners; 2, 3, 5 and 6 sit
        // where the hole's edges meet the frame.
        vertexs[0].Set(rcBound.xMin, rcBound.yMax, 0);
        vertexs[1].Set(rcBound.xMax, rcBound.yMax, 0);
        vertexs[2].Set(rcBound.xMin, rc.yMax, 0);
        vertexs[3].Set(rcBound.xMax, rc.yMax, 0);

        vertexs[4].Set(rcBound.xMin, rcBound.yMin, 0);
        vertexs[5].Set(rc.xMin, rcBound.yMin, 0);
        vertexs[6].Set(rc.xMax, rcBound.yMin, 0);
        vertexs[7].Set(rcBound.xMax, rcBound.yMin, 0);
        vertexs[8].Set(rc.xMin, rc.yMin, 0);
        vertexs[9].Set(rc.xMax, rc.yMin, 0);
        vertexs[10].Set(rc.xMin, rc.yMax, 0);
        vertexs[11].Set(rc.xMax, rc.yMax, 0);
        // 三角绘制
        int[] communTriangles = MemoryManage.Create(new int[]{ 0, 1, 2, 2, 1, 3,
                                                               2, 10, 4, 4, 10, 5,
                                                               8, 9, 5, 5, 9, 6,
                                                               11, 3, 6, 6, 3, 7});



        // The collider is switched off while its mesh is replaced and refilled, and back on only
        // once the new geometry is in place.
        mc.enabled = false;
        mc.sharedMesh = m_coliMesh;
        m_coliMesh.vertices = vertexs;
        m_coliMesh.triangles = communTriangles;
        m_coliMesh.RecalculateBounds();
        mc.enabled = true;

        m_mesh.vertices = vertexs;
        m_mesh.triangles = communTriangles;
        m_mesh.RecalculateBounds();
    }

    public void SetRect(float x, float y, float w, float h)
    {
        SetRect(MemoryManage.Create(new Rect(x, y, w, h)));

    }

    public void SetTarget(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        CalcTransRect(obj.transform);
    }

    public void SetShowMat(bool isShow)
    {
        m_isShowMat = isShow;
        if (m_mr == null)
        {
            m_mr = gameObject.GetComponent<MeshRenderer>();
        }
        if (m_mr != null)
        {
            // Only the renderer is toggled; the collider stays enabled, so the area outside the
            // hole still takes raycasts while hidden.
            m_mr.enabled = isShow;
        }
    }
}
