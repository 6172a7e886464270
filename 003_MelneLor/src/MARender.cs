/*
 * Plays a vertex-animated mesh by choosing frames on the CPU and passing them to the shader. Init
 * loads the model, mesh and texture, builds a material for this object and turns any
 * MFAModelLoopClip components into pairs of name hashes. On each GameLoop tick, IUpdate advances a
 * scaled clock, converts it to a frame of the current clip and writes that frame's pixel offset
 * into the material's _PixIdx property. When a non-looping clip ends and a loop pair names it,
 * playback switches to the paired clip and loops it. Until Init has run, IUpdate only accumulates
 * time.
 */
global using MFAModelRender = MARender;
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
[AddComponentMenu("MeshFrameAnimation/MARender")]
public class MARender : MonoBehaviour
{
    public string MeshPackName;
    public string TexturePackName;
    public string TextureName;
    public string MeshName;

    public bool IsLoop = true;
    public float SpeedScale = 1;

    private GIModel m_Model;
    private GIAnimationClip m_Clip;
    private float m_LostTime;

    private class OutLoopInfo
    {
        public int BeforeClip;
        public int LoopClip;
    }
    /// <summary>
    /// One entry per MFAModelLoopClip found by Init: when the clip whose hash is BeforeClip
    /// finishes without looping, IUpdate switches to LoopClip.
    /// </summary>
    OutLoopInfo[] m_LoopClips;

    private UnityEngine.Renderer m_Renderer;

    /// <summary>
    /// Frame last sent to the shader; -1 means none, so the next IUpdate writes _PixIdx even if the
    /// computed index is 0.
    /// </summary>
    private int m_CurrKeyFrame = -1;

    private Color m_Color = Color.white;

    private int m_ShaderPixIdx;

    public void SetLostTime(float time)
    {
        m_LostTime = time;
    }

    public void SetClip(string clipName)
    {
        // Clips are matched by comparing string.GetHashCode of the name with
        // GIAnimationClip.HashName, the same hashing Init applies to loop clip names.
        SetClip(clipName.GetHashCode());
    }
    private void SetClip(int hashClipName)
    {
        // Asking for the clip already playing keeps its time and frame; any other clip restarts
        // from time zero.
        if (m_Clip.HashName == hashClipName)
        {
            return;
        }
        m_LostTime = 0f;
        m_CurrKeyFrame = -1;
        m_Clip = m_Model.FindClip(hashClipName);
    }
    public void SetAlpha(float v)
    {
        m_Color.a = v;
        if (m_Renderer != null)
        {
            // m_Renderer is set only in Init, so before then the colour is just stored, and Init
            // copies m_Color into the material it builds.
            m_Renderer.sharedMaterial.color = m_Color;
        }
    }
    public void SetRGB(float r, float g, float b)
    {
        m_Color.r = r;
        m_Color.g = g;
        m_Color.b = b;
        if (m_Renderer != null)
        {
            m_Renderer.sharedMaterial.color = m_Color;
        }
    }

    ///<summary>
    ///  Initialize references and check if the setting is correct.
    ///</summary>
    [ContextMenu("Init")]
    public void Init()
    {
        // Later calls return here, so the material and loop table are built only once per
        // component.
        if (m_Model != null)
            return;
        //初始化资源,再去查询
        MonoEX.SingletonAuto<GIResourceManage>.Single.InitModels(MeshPackName);

        Packet tpacket = Packet.GetPacket(TexturePackName);
        Texture texture = tpacket.LoadTexture(TextureName);
        m_Model = MonoEX.SingletonAuto<GIResourceManage>.Single.GetModel(MeshPackName, MeshName);
        m_Clip = m_Model.Clips[0];

        MFAModelLoopClip[] loops = GetComponents<MFAModelLoopClip>();

        int loopLength = loops.Length;
        m_LoopClips = new OutLoopInfo[loopLength];

        for (int index = 0; index < loopLength; index++)
        {
            var loop = loops[index];
            m_LoopClips[index] = new OutLoopInfo { BeforeClip = loop.BeforeClipName.GetHashCode(), LoopClip = loop.LoopClipName.GetHashCode() };
        }
        // mesh
        MeshFilter mf = GetComponent<MeshFilter>();
        mf.sharedMesh = m_Model.Mesh;

        // shader prop (Material)
        m_Renderer = GetComponent<Renderer>();
        // This copy, not the renderer's own material, becomes sharedMaterial below, so later
        // colour and SetFloat writes go to it.
        Material tempMat = new Material(m_Renderer.material);
        tempMat.color = m_Color;
        tempMat.mainTexture = texture;
        if (m_Model.AnimationTexture == null)
        {
            tempMat.SetFloat("_Scale", m_Model.Scale);
            CLog.LogErrorFormat("m_Model.AnimationTexture == null TextureName is {0}", MeshPackName);
        }
        else
        {
            tempMat.SetTexture("_AnimationTex", m_Model.AnimationTexture);
            tempMat.SetFloat("_Scale", m_Model.Scale);
            tempMat.SetFloat("_AnimationTexW", m_Model.AnimationTexture.width);
            tempMat.SetFloat("_AnimationTexH", m_Model.AnimationTexture.height);
        }

        m_Renderer.sharedMaterial = tempMat;
        m_ShaderPixIdx = Shader.PropertyToID("_PixIdx");

    }

    void OnEnable()
    {
        GameLoop.RegUpdate(IUpdate);
    }

    void OnDisable()
    {
        GameLoop.UnRegUpdate(IUpdate);
    }

    void IUpdate()
    {
        AddTime(Time.deltaTime);

        if (m_Model == null)
            return;

        bool isFinish = false;

        int currFrameIndex = 0;
        // Example: FrameInterval 0.1 and m_LostTime 1.25 give index 12. With 10 frames, a looping
        // clip shows 12 % 10 = 2, and a non-looping one holds frame 9 and is marked finished.
        currFrameIndex = (int)(m_LostTime / m_Clip.FrameInterval);
        int totalFrame = m_Clip.Frames.Length;
        if (currFrameIndex >= totalFrame - 1)
        {
            if (IsLoop)
            {
                currFrameIndex = currFrameIndex % totalFrame;
            }
            else
            {
                currFrameIndex = totalFrame - 1;
                isFinish = true;
            }
        }
        else if (currFrameIndex < 0)
        {
            if (IsLoop)
            {
                // Negative time, from a negative SpeedScale or SetLostTime, wraps backwards: -0.35
                // at interval 0.1 gives -3, then 3 % 10 = 3 and (10 - 3) % 10 = 7.
                currFrameIndex = (Mathf.Abs(currFrameIndex)) % totalFrame;
                currFrameIndex = (totalFrame - currFrameIndex) % totalFrame;
            }
            else
            {
                currFrameIndex = totalFrame - 1;
                isFinish = true;
            }
        }

        // When the frame is unchanged, nothing is written and the finish check below is skipped,
        // so a clip switch only happens on the tick where the shown frame changes.
        if (m_CurrKeyFrame == currFrameIndex)
            return;

        m_CurrKeyFrame = currFrameIndex;
        short realFrame = m_Clip.Frames[m_CurrKeyFrame];

        // Frames maps clip frames to frames stored in the animation texture, and each stored frame
        // spans FramePixCount pixels: stored frame 5 at 64 pixels per frame gives offset 320.
        int pixIdx = m_Model.FramePixCount * realFrame;
        m_Renderer.sharedMaterial.SetFloat(m_ShaderPixIdx, pixIdx);
        // 播放完成切换
        if (isFinish)
        {
            int outloopCount = m_LoopClips.Length;
            for (int index = 0; index < outloopCount; index++)
            {
                var loopInfo = m_LoopClips[index];
                if (loopInfo.BeforeClip == m_Clip.HashName)
                {
                    SetClip(loopInfo.LoopClip);
                    SpeedScale = 1f;
                    IsLoop = true;
                    break;
                }
            }
        }
    }

    public void SetShaderParam(string name, Vector4 v)
    {
        if (m_Renderer == null || m_Renderer.sharedMaterial == null)
        {
            return;
        }
        m_Renderer.sharedMaterial.SetVector(name, v);
    }
    public void SetShaderParam(string name, float v)
    {
        if (m_Renderer == null || m_Renderer.sharedMaterial == null)
        {
            return;
        }
        m_Renderer.sharedMaterial.SetFloat(name, v);
    }
    #region Helper function
    private void AddTime(float lostTime)
    {
        m_LostTime += lostTime * SpeedScale;
    }
    #endregion
}
