/*
 * Plays a GPU-animated model by owning one slot in a GICamera drawcall rather than a renderer of
 * its own. Init loads the whole mesh pack through the GIResourceManage singleton, builds the loop
 * table from MFAModelLoopClip components, then fetches model and texture and mounts the slot. Each
 * GameLoop tick advances scaled time, picks the clip's current key frame and writes its pixel
 * offset into the slot's Shader_PixIdx entry at idPtr.id; colour and custom shader values go into
 * the same slot. Transform edits must be followed by NotifyTransformChanged so the drawcall picks
 * them up.
 */
using System;
using UnityEngine;

//核心渲染节点修改Drawcall并刷动画
public class GIRender : MonoBehaviour
{
    public string MeshPackName;//模型包名
    public string TexturePackName;//贴图包名
    public string TextureName;//贴图名字
    public string MeshName;//模型名字
    public byte shaderID;
    public GICamera giCamera;//初始化

    private GIModel m_Model;
    private GIAnimationClip m_Clip;
    private Texture m_Texture;
    public bool IsLoop = true;//是否循环
    public float SpeedScale = 1f;//动画播放倍速度数
    private int m_HashClipName = -1;
    private int m_CurrKeyFrame = -1;
    private float m_LostTime;

    private Color m_Color = Color.white;
    private GICameraDrawcall m_Drawcall;
    /// <summary>
    /// Sets the clip clock directly; a negative value lands in IUpdate's negative-index branch.
    /// </summary>
    public void SetLostTime(float time)
    {
        this.m_LostTime = time;
    }

    public void NotifyTransformChanged()
    {
        if (m_Drawcall != null)
        {
            m_Drawcall.NotifyTransformChanged();
        }
    }

    /// <summary>
    /// The private overload returns 1 only when a loaded model has no clip with this name hash.
    /// </summary>
    public void SetClip(string clipName)
    {
        int ret = this.SetClip(clipName.GetHashCode());
        if (ret == 1)
        {
            CLog.LogError("clipName " + clipName + " " + MeshPackName);
        }
    }
    private int SetClip(int hashClipName)
    {
        // Same clip requested again: time keeps running, so playback does not restart.
        if (m_HashClipName == hashClipName)
        {
            return 0;
        }
        // Before a model is loaded only the hash is kept; _UpdateModel resolves it later.
        if (m_Model == null)
        {
            m_HashClipName = hashClipName;
            return 0;
        }

        this.m_LostTime = 0;
        // Forces IUpdate to write the first frame even if its index matches the previous clip's
        // last one.
        this.m_CurrKeyFrame = -1;
        // Stored even when the lookup fails, leaving m_Clip null so IUpdate logs and writes no
        // frame.
        m_HashClipName = hashClipName;
        this.m_Clip = this.m_Model.FindClip(hashClipName);
        if (this.m_Clip == null)
        {
            return 1;
        }
        return 0;
    }

    public void SetAlpha(float v)
    {
        // Kept in m_Color as well, so MountDrawcall reapplies it to any later slot.
        this.m_Color.a = v;
        if (m_Drawcall != null && m_Drawcall.Shader_Color != null)
        {
            m_Drawcall.Shader_Color[m_Drawcall.idPtr.id] = new Vector4(this.m_Color.r, this.m_Color.g, this.m_Color.b, this.m_Color.a);
        }
    }
    public void SetRGB(float r, float g, float b)
    {
        this.m_Color.r = r;
        this.m_Color.g = g;
        this.m_Color.b = b;

        if (m_Drawcall != null && m_Drawcall.Shader_Color != null)
        {
            m_Drawcall.Shader_Color[m_Drawcall.idPtr.id] = new Vector4(this.m_Color.r, this.m_Color.g, this.m_Color.b, this.m_Color.a);
        }
    }
    public void Move(float x, float y, float z)
    {
        this.transform.localPosition = new Vector3(x, y, z);
        if (m_Drawcall != null)
        {
            m_Drawcall.NotifyTransformChanged();
        }
    }
    public void RotEuler(float x, float y, float z)
    {
        this.transform.localRotation = Quaternion.Euler(x, y, z);
        if (m_Drawcall != null)
        {
            m_Drawcall.NotifyTransformChanged();
        }
    }
    public void Scale(float x, float y, float z)
    {
        this.transform.localScale = new Vector3(x, y, z);
        if (m_Drawcall != null)
        {
            m_Drawcall.NotifyTransformChanged();
        }
    }
    [ContextMenu("Init")]
    public void Init()//初始化
    {
        // Repeated calls do nothing once a model is loaded.
        if (m_Model != null)
        {
            return;
        }
        // Loads every model in the pack first, since _UpdateModel can only find models already
        // cached.
        MonoEX.SingletonAuto<GIResourceManage>.Single.InitModels(MeshPackName);

        //===============监听============//
        MFAModelLoopClip[] loopInfos = this.GetComponents<MFAModelLoopClip>();

        int loopInfoLen = loopInfos.Length;
        m_LoopClips = new OutLoopInfo[loopInfoLen];
        for (int i = 0; i < loopInfoLen; i++)
        {
            MFAModelLoopClip loopInfo = loopInfos[i];
            m_LoopClips[i] = new OutLoopInfo
            {
                BeforeClip = loopInfo.BeforeClipName.GetHashCode(),
                LoopClip = loopInfo.LoopClipName.GetHashCode()
            };
        }
        //===============监听================//
        this._UpdateModel();
        this._UpdateTexture();
        this.UpdateDrawcall();
    }

    public void UpdateModel()
    {
        this._UpdateModel();
        this.UpdateDrawcall();
    }

    public void UpdateTexture()
    {
        this._UpdateTexture();
        this.UpdateDrawcall();
    }

    public void _UpdateModel()
    {
        this.m_Model = MonoEX.SingletonAuto<GIResourceManage>.Single.GetModel(this.MeshPackName, this.MeshName);
        if (this.m_Model == null)
        {
            CLog.Log(this.MeshPackName + "           " + this.MeshName);
            return;
        }
        // Restores the clip chosen earlier by hash, falling back to the model's first clip; the
        // stored hash is left as it was.
        this.m_Clip = null;
        if (this.m_HashClipName != -1)
        {
            this.m_Clip = this.m_Model.FindClip(this.m_HashClipName);
        }

        if (this.m_Clip == null)
        {
            this.m_Clip = this.m_Model.Clips[0];
        }
    }

    public void _UpdateTexture()
    {
        var pack = Packet.GetPacket(this.TexturePackName);
        this.m_Texture = pack.LoadTexture(this.TextureName);
    }

    public void UpdateDrawcall()
    {
        // A disabled component keeps no slot; OnEnable mounts one later.
        if (this.enabled == false)
        {
            return;
        }
        // Unmount then mount, so the new slot gets the current mesh and texture.
        this.MountDrawcall(false);
        this.MountDrawcall(true);
    }
    private bool IsDrawcallValid
    {
        get
        {
            return m_Drawcall != null;
        }
    }

    public void SetShaderParam(string name, Vector4 v)
    {
        if (m_Drawcall  == null)
        {
            return;
        }
        // Unknown parameter names are ignored.
        var shaderParam = m_Drawcall.drawcall.GetV4Param(name);
        if (shaderParam == null)
        {
            return;
        }
        shaderParam[m_Drawcall.idPtr.id] = v;
    }
    public void SetShaderParam(string name, float v)
    {
        if (m_Drawcall == null)
        {
            return;
        }
        var shaderParam = m_Drawcall.drawcall.GetFloatParam(name);
        if (shaderParam == null)
        {
            return;
        }
        shaderParam[m_Drawcall.idPtr.id] = v;
    }


    void OnEnable()
    {
        // On the first enable, before Init, there is no model yet, so Init's UpdateDrawcall does
        // the mounting.
        if (this.m_Model != null)
        {
            this.MountDrawcall(true);
        }
        GameLoop.RegUpdate(IUpdate);
    }
    void OnDisable()
    {
        GameLoop.UnRegUpdate(IUpdate);
        this.MountDrawcall(false);
    }
    void IUpdate()
    {
        // Time advances even while no slot is mounted.
        this.AddTime(Time.deltaTime);
        if (this.m_Drawcall == null)
        {
            return;
        }
        bool lastFrameFlag = false;
        int frameIndex = 0;
        if (this.m_Clip == null)
        {
            CLog.LogError("m_Clip == null " + this.MeshPackName);
            return;
        }
        // The int cast truncates toward zero: interval 0.1 and time 0.35 give index 3, while -0.05
        // gives 0.
        frameIndex = (int)(this.m_LostTime / this.m_Clip.FrameInterval);
        int frameCount = this.m_Clip.Frames.Length;
        // Reaching the last index counts too. With 10 frames and looping, 12 becomes 2; without
        // looping any index of 9 or more stays at 9 and flags the end.
        if (frameIndex >= frameCount - 1)
        {
            if (this.IsLoop)
            {
                frameIndex %= frameCount;
            }
            else
            {
                frameIndex = frameCount - 1;
                lastFrameFlag = true;
            }
        }
        else if (frameIndex < 0)
        {
            if (this.IsLoop)
            {
                // Wraps backwards: -3 with 10 frames becomes 3, then 7.
                frameIndex = Mathf.Abs(frameIndex) % frameCount;
                frameIndex = (frameCount - frameIndex) % frameCount;
            }
            else
            {
                frameIndex = frameCount - 1;
                lastFrameFlag = true;
            }
        }
        // Unchanged frame: the shader array is not written.
        if (this.m_CurrKeyFrame == frameIndex)
        {
            return;
        }
        this.m_CurrKeyFrame = frameIndex;
        var idPtr = this.m_Drawcall.idPtr;
        var info = this.m_Drawcall.Shader_PixIdx;

        var keyFrame = this.m_Clip.Frames[this.m_CurrKeyFrame];
        // Frames holds model frame numbers, so with FramePixCount 150 and frame 4 the offset is
        // 600.
        var pix = this.m_Model.FramePixCount * keyFrame;
        info[idPtr.id] = pix;

        if (lastFrameFlag)
        {
            // 如果上一个动画不是循环动画，要检查是不是需要更换循环动画
            OutLoopInfo outLoopInfo;
            // The first entry whose BeforeClip matches wins; the follow-up clip plays at normal
            // speed and loops.
            int loopInfoLen = m_LoopClips.Length;
            for (int i = 0; i < loopInfoLen; i++)
            {
                outLoopInfo = m_LoopClips[i];
                if (outLoopInfo.BeforeClip == m_Clip.HashName)
                {
                    this.SetClip(outLoopInfo.LoopClip);
                    SpeedScale = 1f;
                    IsLoop = true;
                    break;
                }
            }
        }
    }

    private void AddTime(float lostTime)
    {
        // A negative SpeedScale runs the clock backwards.
        this.m_LostTime += lostTime * this.SpeedScale;
    }

    private void MountDrawcall(bool isMount)
    {
        if (isMount)
        {
            // Mounting is a no-op while a slot is held, which makes UpdateDrawcall's unmount step
            // necessary to swap assets.
            if (this.IsDrawcallValid)
            {
                return;
            }
            if (this.giCamera == null)
            {
                CLog.LogError("giCamera == null");
                return;
            }
            if (this.m_Model == null)
            {
                CLog.LogError("m_Model == null");
                return;
            }
            this.m_Drawcall = this.giCamera.AddDrawCall(this.transform,
                this.m_Model.Mesh,
                this.m_Model.Scale,
                this.m_Texture,
                this.m_Model.AnimationTexture,
                this.shaderID);
            // A new slot has no frame offset yet, so the next IUpdate writes the current frame.
            this.m_CurrKeyFrame = -1;
            if (this.m_Drawcall.Shader_Color != null)
            {
                this.m_Drawcall.Shader_Color[this.m_Drawcall.idPtr.id] = this.m_Color;
            }
        }
        else
        {
            if (this.IsDrawcallValid == false)
            {
                return;
            }
            // The reference is dropped even when no camera is set to release it.
            if (this.giCamera != null)
            {
                this.giCamera.RemoveDrawCall(this.m_Drawcall);
            }
            else
            {
                CLog.LogError("giCamera  == null");
            }
            this.m_Drawcall = null;
        }
    }

    private OutLoopInfo[] m_LoopClips;

    /// <summary>
    /// Pairs name hashes: when BeforeClip ends without looping, playback switches to LoopClip.
    /// </summary>
    private class OutLoopInfo
    {
        public int BeforeClip;
        public int LoopClip;
    }
}
