/*
 * Batches objects for GPU instanced drawing on one camera. GICamera.AddDrawCall finds or creates a
 * GIDrawcall keyed on mesh, main texture, animation texture, shader and layer. It registers the
 * transform there, writes default per-instance shader values and returns a GICameraDrawcall
 * handle, which RemoveDrawCall later takes back. Each GIDrawcall keeps parallel per-slot arrays
 * (matrices, object records, float and Vector4 shader parameters) that grow together by doubling
 * and are compacted by moving the last slot into a removed one. Every LateUpdate each batch
 * refreshes flagged matrices, pushes changed parameter arrays into a MaterialPropertyBlock and
 * issues one Graphics.DrawMeshInstanced call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

class GIAnimationClip
{
    public string Name;//动画名
    public int HashName;//动画名的hash
    public float FrameInterval; //动画帧间隔
    public short[] Frames;  //动画所有的帧

}
/// <summary>
/// Unity管理摄像机的管理器
/// </summary>
[RequireComponent(typeof(Camera))]
public class GICamera : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; RequireComponent makes sure a Camera is on the same GameObject.
    /// </summary>
    private Camera m_Camera;
    /// <summary>
    /// Batches are drawn in list order each LateUpdate; a batch leaves the list only when its last
    /// object is removed.
    /// </summary>
    private List<GIDrawcall> m_Drawcalls = new List<GIDrawcall>();

    void Awake()
    {
        m_Camera = GetComponent<Camera>();
    }

    /// <summary>
    /// 添加一个绘制对象，并返回这个对象的摄像机绘制对象
    /// </summary>
    public GICameraDrawcall AddDrawCall(Transform tr, Mesh mesh, float scale, Texture texture, Texture animaTexture, byte shaderID)
    {
        /*
         * GPU批量绘制，最关键是，必须是绘制info相同的图(材质相同,纹理相同,shader相同)
         */
        string name = MonoBehaviourSingleton<GIShaderManage>.Single.ShaderNames[shaderID];
        // Name and type are looked up with the same shaderID; the type decides which per-instance
        // arrays the batch declares and whether it casts shadows.
        GIShaderType type = MonoBehaviourSingleton<GIShaderManage>.Single.ShaderTypes[shaderID];
        Shader shader = Shader.Find(name);
        int layer = tr.gameObject.layer;
        // Only the ShadowCaster type casts shadows; every other type draws with shadows off.
        ShadowCastingMode shadowCastMode = type == GIShaderType.ShadowCaster ? ShadowCastingMode.On : ShadowCastingMode.Off;
        // Reuses a batch with the same mesh, textures, shader and layer that still has room;
        // otherwise a new one is built below.
        GIDrawcall drawcall = FindDrawcall(mesh, texture, animaTexture, shader, layer);
        if (drawcall == null)
        {
            drawcall = new GIDrawcall(m_Camera, mesh, texture, animaTexture, shader, shadowCastMode, layer);
            // _Scale is a material-wide value written only when the batch is created, so the batch
            // keeps the scale of its first object.
            drawcall.Mat.SetFloat("_Scale", scale);
            // Every batch declares _PixIdx; the switch adds the extra per-instance arrays each
            // shader type reads.
            drawcall.AddFloatParams("_PixIdx");
            switch (type)
            {
                case GIShaderType.ShadowCaster:
                    drawcall.AddV4Params("_Color");
                    drawcall.AddFloatParams("_Brightness");
                    break;
                case GIShaderType.Color:
                    drawcall.AddV4Params("_Color");
                    break;
                case GIShaderType.Twinkle:
                    drawcall.AddV4Params("_Color");
                    drawcall.AddV4Params("_RimColor");
                    drawcall.AddFloatParams("_RimWidth");
                    drawcall.AddFloatParams("_StartTime");
                    drawcall.AddFloatParams("_Duration");
                    break;
            }
            m_Drawcalls.Add(drawcall);
        }
        // The slot id can change when another object in the same batch is removed, so the handle
        // keeps idPtr rather than the raw id.
        GIIDPtr idPtr = drawcall.AddObject(tr);
        int id = idPtr.id;
        GIShaderParam<float> shaderParamPixIdx = drawcall.GetFloatParam("_PixIdx");
        // A new object reuses the first slot past the live range, which may still hold values from
        // a removed object, so each default is written here explicitly.
        shaderParamPixIdx[id] = 0;
        // Stays null for shader types outside the switch, so callers must check Shader_Color
        // before use.
        GIShaderParam<Vector4> shaderParamColor = null;
        switch (type)
        {
            case GIShaderType.ShadowCaster:
                shaderParamColor = drawcall.GetV4Param("_Color");
                shaderParamColor[id] = new Vector4(1, 1, 1, 1);
                drawcall.GetFloatParam("_Brightness")[id] = 1;
                break;
            case GIShaderType.Color:
                shaderParamColor = drawcall.GetV4Param("_Color");
                shaderParamColor[id] = new Vector4(1, 1, 1, 1);
                break;
            case GIShaderType.Twinkle:
                shaderParamColor = drawcall.GetV4Param("_Color");
                shaderParamColor[id] = new Vector4(1, 1, 1, 1);
                drawcall.GetV4Param("_RimColor")[id] = new Vector4(1, 0.6f, 0, 34 / 255f);
                drawcall.GetFloatParam("_RimWidth")[id] = 0.3f;
                drawcall.GetFloatParam("_StartTime")[id] = 100000000;
                drawcall.GetFloatParam("_Duration")[id] = 1;
                break;
        }
        GICameraDrawcall dw = new GICameraDrawcall();
        dw.drawcall = drawcall;
        dw.idPtr = idPtr;
        dw.tr = tr;
        dw.Shader_PixIdx = shaderParamPixIdx;
        dw.Shader_Color = shaderParamColor;
        return dw;
    }

    public void RemoveDrawCall(GICameraDrawcall dw)
    {
        GIDrawcall drawcall = dw.drawcall;
        drawcall.RemoveObject(dw.tr, dw.idPtr.id);
        // An empty batch has its material destroyed and is dropped so it is no longer drawn.
        if (drawcall.ObjectCount == 0)
        {
            drawcall.Dispose();
            m_Drawcalls.Remove(drawcall);
        }
    }

    void LateUpdate()
    {
        int max = m_Drawcalls.Count;
        for (int i = 0; i < max; i++)
        {
            m_Drawcalls[i].Draw();
        }
    }

    private GIDrawcall FindDrawcall(Mesh mesh, Texture texture, Texture animaTexture, Shader shader, int layer)
    {
        int max = m_Drawcalls.Count;
        for (int i = 0; i < max; i++)
        {
            GIDrawcall dw = m_Drawcalls[i];
            // 1023 is the per-call instance limit of Graphics.DrawMeshInstanced; a full batch is
            // skipped so a new one gets started.
            if (dw.Mesh == mesh && dw.Texture == texture && dw.Shader == shader && dw.AnimaTexture == animaTexture && dw.Layer == layer && dw.ObjectCount < 1023)
            {
                return dw;
            }
        }
        return null;
    }
}

/// <summary>
/// 摄像机绘制对象
/// </summary>
public class GICameraDrawcall
{
    /// <summary>
    /// Handle owned by the caller; pass it back to GICamera.RemoveDrawCall to take the object out.
    /// </summary>
    public GIDrawcall drawcall;

    public Transform tr;

    /// <summary>
    /// The same object as the batch's slot record holds, so its id follows the object when removal
    /// compacts the arrays.
    /// </summary>
    public GIIDPtr idPtr;

    /// <summary>
    /// Direct references to the batch's parameter arrays; index them with idPtr.id read at the time
    /// of use, not a saved id.
    /// </summary>
    public GIShaderParam<float> Shader_PixIdx;
    public GIShaderParam<Vector4> Shader_Color;

    /// <summary>
    /// 手动通知MX有变换，一般在编辑器中重置位置时手动调用一次
    /// </summary>
    public void NotifyTransformChanged()
    {
        // Reads the current id, so the right slot is flagged even after the object has been moved
        // by a removal.
        drawcall.NotifyTransformChanged(idPtr.id);
    }
}

/// <summary>
/// DrawCall
/// </summary>
public class GIDrawcall : System.IDisposable
{
    /// <summary>
    /// One record per live slot, stored at the same index as its matrix and parameter values.
    /// </summary>
    private class GIObjectInfo
    {
        public Transform tr;
        public GIIDPtr IDPtr;
        /// <summary>
        /// Starts true so the first Draw computes the object's matrix.
        /// </summary>
        public bool Changed = true;
    }

    public readonly int Layer;

    private Material m_Mat;
    private Texture m_Texture;
    private Texture m_AnimaTexture;
    private Shader m_Shader;
    private Mesh m_Mesh;
    private Camera m_Camera;
    private ShadowCastingMode m_ShadowCastingMode;

    private MaterialPropertyBlock m_MatParams = new MaterialPropertyBlock();
    private List<GIShaderParam<float>> m_FloatParams = new List<GIShaderParam<float>>();
    private List<GIShaderParam<Vector4>> m_V4Params = new List<GIShaderParam<Vector4>>();

    /// <summary>
    /// Both arrays are indexed by slot id and kept at length m_Max; only the first m_Count entries
    /// are live.
    /// </summary>
    private VectorSharp<Matrix4x4> m_TransformMX = new VectorSharp<Matrix4x4>(8);
    private VectorSharp<GIObjectInfo> m_Objects = new VectorSharp<GIObjectInfo>(8);

    /// <summary>
    /// Number of live slots, which is also the id the next AddObject hands out.
    /// </summary>
    private short m_Count;
    private short m_Max = 8;

    public GIDrawcall(Camera camera, Mesh mesh, Texture texture, Texture animaTexture, Shader shader, ShadowCastingMode shadowCastingMode, int layer)
    {
        Layer = layer;
        m_Texture = texture;
        m_AnimaTexture = animaTexture;
        m_Shader = shader;
        m_Mesh = mesh;
        m_Camera = camera;
        // Each batch owns its own material, so its texture and animation values do not affect
        // other batches; instancing must be enabled for DrawMeshInstanced.
        m_Mat = new Material(shader);
        m_Mat.enableInstancing = true;
        m_Mat.mainTexture = texture;
        m_Mat.SetTexture("_AnimationTex", animaTexture);
        m_Mat.SetFloat("_AnimationTexW", animaTexture.width);
        m_Mat.SetFloat("_AnimationTexH", animaTexture.height);
        m_ShadowCastingMode = shadowCastingMode;
    }

    public void Dispose()
    {
        if (m_Mat != null)
        {
            Object.Destroy(m_Mat);
            m_Mat = null;
        }
    }

    public short ObjectCount
    {
        get { return m_Count; }
    }

    public GIIDPtr AddObject(Transform tr)
    {
        // With 8 slots all used, the next object gets id 8 and m_Count becomes 9 > 8, so all
        // arrays grow to 16 before slot 8 is written.
        short id = m_Count++;
        GIIDPtr idPtr = new GIIDPtr() { id = id };
        GIObjectInfo info = new GIObjectInfo() { IDPtr = idPtr, tr = tr };
        if (m_Count > m_Max)
        {
            short max = (short)(m_Max * 2);
            // Capacity goes 8, 16, …, 512, then 1024 is clamped to 1023 to match the instancing
            // cap; FindDrawcall stops filling a batch at 1023, so it never grows past that.
            if (max == 1024) { max = 1023; }
            if (m_FloatParams.Count > 0)
            {
                int shadercache = m_FloatParams.Count;
                for (int i = 0; i < shadercache; i++)
                {
                    GIShaderParam<float> param = m_FloatParams[i];
                    param.ToLen(max);
                }
            }
            if (m_V4Params.Count > 0)
            {
                int shadercache = m_V4Params.Count;
                for (int i = 0; i < shadercache; i++)
                {
                    GIShaderParam<Vector4> param = m_V4Params[i];
                    param.ToLen(max);
                }
            }
            // Matrices and records are resized together with the parameters so one id indexes all
            // of them.
            m_TransformMX.Length = m_Objects.Length = max;
            m_Max = max;
            // A MaterialPropertyBlock array keeps the length it was first set with, so the block
            // is cleared and every array is set again at the new length.
            UpdateShaderParams(true);
        }
        m_Objects[id] = info;
        return idPtr;
    }

    /// <summary>
    /// 手动通知MX有变换，一般在编辑器中重置位置时手动调用一次
    /// </summary>
    public void NotifyTransformChanged(short id)
    {
        // Matrices are recomputed only for flagged slots, so moving a transform alone does not
        // change what is drawn until this is called.
        m_Objects[id].Changed = true;
    }

    public void AddFloatParams(string name)
    {
        // Sized to the current capacity so it matches the slot arrays.
        GIShaderParam<float> param = new GIShaderParam<float>(m_Max);
        param.NameID = Shader.PropertyToID(name);
        param.Name = name;
        m_FloatParams.Add(param);
    }

    public void AddV4Params(string name)
    {
        GIShaderParam<Vector4> param = new GIShaderParam<Vector4>(m_Max);
        param.NameID = Shader.PropertyToID(name);
        param.Name = name;
        m_V4Params.Add(param);
    }
    
    public void RemoveObject(Transform tr, short id)
    {
        // Ids past the live range, or slots now holding another transform, are ignored, so a stale
        // id removes nothing.
        if (id >= m_Count) { return; }
        GIObjectInfo info_id = m_Objects[id];
        if (info_id.tr != tr) { return; }
        int info_lastID = m_Count - 1;
        // Swap-remove keeps live slots at 0..m_Count-1: removing id 2 of 5 copies slot 4's record,
        // matrix and parameter values into slot 2.
        if (id != info_lastID)
        {
            m_Objects[id] = m_Objects[info_lastID];
            m_TransformMX[id] = m_TransformMX[info_lastID];
            int shadercache;
            shadercache = m_FloatParams.Count; for (int i = 0; i < shadercache; i++)
            {
                GIShaderParam<float> param = m_FloatParams[i];
                param[id] = param[info_lastID];
            }
            shadercache = m_V4Params.Count; for (int i = 0; i < shadercache; i++)
            {
                GIShaderParam<Vector4> param = m_V4Params[i];
                param[id] = param[info_lastID];
            }

            // Renumbers the moved object's shared pointer so its handle finds it at slot 2.
            m_Objects[id].IDPtr.id = id;
        }
        // The old last slot keeps stale data, but it is past m_Count, so it is not drawn and the
        // next AddObject overwrites it.
        m_Count--;
    }

    /// <summary>
    /// Linear search by name; returns null for a name that was never declared.
    /// </summary>
    public GIShaderParam<float> GetFloatParam(string name)
    {
        int max = m_FloatParams.Count;
        for (int i = 0; i < max; i++)
        {
            GIShaderParam<float> param = m_FloatParams[i];
            if (param.Name == name) { return param; }
        }
        return null;
    }

    public GIShaderParam<Vector4> GetV4Param(string name)
    {
        int max = m_V4Params.Count;
        for (int i = 0; i < max; i++)
        {
            GIShaderParam<Vector4> param = m_V4Params[i];
            if (param.Name == name) { return param; }
        }
        return null;
    }

    public void Draw()
    {
        if (m_Mesh == null) { return; }
        UpdateMX();
        UpdateShaderParams(false);
        if (m_Mat == null) { CLog.LogError("GIDrawcall m_mat == null " + (m_Mat == null ? "null" : m_Mat.name)); return;}
        // The whole matrix buffer is passed, but m_Count limits how many instances are drawn;
        // receive-shadows is off and only this camera renders it.
        Graphics.DrawMeshInstanced(m_Mesh, 0, m_Mat, m_TransformMX.Buff, m_Count, m_MatParams, m_ShadowCastingMode, false, Layer, m_Camera);
    }

    private void UpdateMX()
    {
        for (int i = 0; i < m_Count; i++)
        {
            GIObjectInfo info = m_Objects[i];
            // Unflagged slots keep the matrix computed earlier.
            if (info.Changed)
            {
                m_TransformMX[i] = info.tr.localToWorldMatrix;
                info.Changed = false;
            }
        }
    }

    /// <summary>
    /// force is true only after growth; otherwise only arrays whose Changed flag is set are
    /// uploaded again.
    /// </summary>
    private void UpdateShaderParams(bool force)
    {
        if (force)
        {
            m_MatParams.Clear();
        }
        if (m_FloatParams.Count > 0)
        {
            int max = m_FloatParams.Count;
            for (int i = 0; i < max; i++)
            {
                GIShaderParam<float> param = m_FloatParams[i];
                if (param.Changed || force)
                {
                    m_MatParams.SetFloatArray(param.NameID, param.Buff);
                    // Clears the flag so later frames skip this array until it changes again.
                    param.CleanDirty();
                }
            }
        }
        if (m_V4Params.Count > 0)
        {
            int max = m_V4Params.Count;
            for (int i = 0; i < max; i++)
            {
                GIShaderParam<Vector4> param = m_V4Params[i];
                if (param.Changed || force)
                {
                    m_MatParams.SetVectorArray(param.NameID, param.Buff);
                    param.CleanDirty();
                }
            }
        }
    }

    public Texture AnimaTexture
    {
        get { return m_AnimaTexture; }
    }

    public Texture Texture
    {
        get { return m_Texture; }
    }

    public Shader Shader
    {
        get { return m_Shader; }
    }

    public Mesh Mesh
    {
        get { return m_Mesh; }
    }

    public Camera Camera
    {
        get { return m_Camera; }
    }

    public Material Mat
    {
        get{return m_Mat;}
        set
        {
            m_Mat = value;
        }
    }

}

/// <summary>
/// 对象的物理指针，因为对象有合并操作，所以只能通过一个引用对象来访问
/// </summary>
public class GIIDPtr
{
    /// <summary>
    /// Current slot index of the object; RemoveObject rewrites it when the object is moved to
    /// another slot.
    /// </summary>
    public short id;
}
