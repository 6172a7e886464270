/*
 * Renders this object's camera into a private 512×512 texture in short bursts. TakePictures
 * restarts the burst and returns that texture.
 */
using UnityEngine;

class EagleEyeMapSnapshot : MonoBehaviour
{
    RenderTexture _TargetTexture;

    short m_FrameCount = 0;
    Camera m_Camera;

    public RenderTexture TakePictures()
    {
        m_FrameCount = 0;
        m_Camera.enabled = true;
        return _TargetTexture;
    }
    void OnPostRender()
    {
        m_FrameCount += 1;

        // Counting restarts at 0, so the camera renders 11 frames per burst before switching off.
        if (m_FrameCount > 10)
        {
            m_Camera.enabled = false;
        }
    }

    void Awake()
    {
        m_Camera = GetComponent<Camera>();
        _TargetTexture = MemoryManage.Create(new RenderTexture(512, 512, 0, RenderTextureFormat.ARGB32));
        m_Camera.targetTexture = _TargetTexture;
    }

    void OnDestroy()
    {
        DestroyImmediate(_TargetTexture);
    }
}
