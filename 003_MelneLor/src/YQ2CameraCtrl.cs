using System;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// The battlefield camera: it looks at a point on the ground (the track position) from a distance,
/// pitch and field of view given by its zoom (m_Scale, 0 far to 1 near) and from the side given by
/// its Y rotation (m_YRotScale, 0 to 1 for -180 to 180 degrees). One finger drags the point, a pinch
/// zooms, two fingers moved sideways turn it; in object mode the point follows a tracked actor until
/// the user drags or the mode is interrupted. The user's zoom and turn are kept in UserDatas
/// ("CameraScale", "CameraYRot"), where the fight's opening view reads them.
/// </summary>
public class YQ2CameraCtrl : MonoBehaviour
{
    public static YQ2CameraCtrl Single = null;

    public const float MinDistance = 20f, MaxDistance = 60f;
    public const float MinPitch = 35f, MaxPitch = 55f;
    public const float MinFov = 40f, MaxFov = 50f;
    public const float MinHeight = 0f, MaxHeight = 2f;
    public const float MinYRot = -180f, MaxYRot = 180f;
    const float PanSpeed = 0.05f, PinchSpeed = 0.005f, RotSpeed = 0.002f;

    public float m_Scale = 0.5f;
    public float m_YRotScale = 0.5f;
    public bool istuiguan = false;

    public bool EnabledTouch = true;
    public bool EnabledScale = true;
    public bool EnabledRot = true;

    public event Action OnUserTouch;
    public event Action<int> OnUserTouchLesson;
    public event Action<Vector3> OnPoschanged;
    public event Action OnInterruptObjMode;
    public event Action OnUserYRot;

    Vector3 m_TrackPos;
    bool m_IsObjMode;
    bool m_Touched;
    Tweener m_MoveTween;

    public bool EnabledAll
    {
        set { EnabledTouch = value; EnabledScale = value; EnabledRot = value; }
    }

    public bool IsObjMode { get { return m_IsObjMode; } }

    public float YRot
    {
        get
        {
            float yRot;
            YRotLerp(ref m_YRotScale, out yRot);
            return yRot;
        }
    }

    void Awake()
    {
        Single = this;
        // The point the camera looks at now on the ground (y = 0).
        Vector3 forward = transform.forward;
        m_TrackPos = transform.position;
        if (forward.y < 0f)
            m_TrackPos = transform.position + forward * (-transform.position.y / forward.y);
    }

    void OnDestroy()
    {
        if (Single == this)
            Single = null;
    }

    void OnEnable()
    {
        EasyTouch.On_TouchDown += OnTouchDown;
        EasyTouch.On_TouchUp += OnTouchUp;
        EasyTouch.On_TouchDown2Fingers += OnTouchDown2Fingers;
        EasyTouch.On_PinchIn += OnPinchIn;
        EasyTouch.On_PinchOut += OnPinchOut;
    }

    void OnDisable()
    {
        EasyTouch.On_TouchDown -= OnTouchDown;
        EasyTouch.On_TouchUp -= OnTouchUp;
        EasyTouch.On_TouchDown2Fingers -= OnTouchDown2Fingers;
        EasyTouch.On_PinchIn -= OnPinchIn;
        EasyTouch.On_PinchOut -= OnPinchOut;
    }

    /// <summary>
    /// Clamps the zoom into 0..1 and gives the distance, pitch, field of view and look height it
    /// stands for.
    /// </summary>
    public static void ScaleLerp(ref float scale, out float distance, out float pitch, out float fov, out float height)
    {
        scale = Mathf.Clamp01(scale);
        distance = Mathf.Lerp(MaxDistance, MinDistance, scale);
        pitch = Mathf.Lerp(MaxPitch, MinPitch, scale);
        fov = Mathf.Lerp(MaxFov, MinFov, scale);
        height = Mathf.Lerp(MinHeight, MaxHeight, scale);
    }

    /// <summary>
    /// Clamps the rotation into 0..1 and gives the Y angle in degrees it stands for.
    /// </summary>
    public static void YRotLerp(ref float yRotScale, out float yRot)
    {
        yRotScale = Mathf.Clamp01(yRotScale);
        yRot = Mathf.Lerp(MinYRot, MaxYRot, yRotScale);
    }

    /// <summary>
    /// Where the camera sits from the point it looks at, at this distance, pitch and Y angle.
    /// </summary>
    public Vector3 GetOffset(float distance, float pitch, float yRot)
    {
        return Quaternion.Euler(pitch, yRot, 0f) * new Vector3(0f, 0f, -distance);
    }

    /// <summary>
    /// Places the camera from the track position, the zoom and the Y rotation.
    /// </summary>
    public void MixerTransform()
    {
        float distance, pitch, fov, height, yRot;
        ScaleLerp(ref m_Scale, out distance, out pitch, out fov, out height);
        YRotLerp(ref m_YRotScale, out yRot);
        transform.position = m_TrackPos + Vector3.up * height + GetOffset(distance, pitch, yRot);
        transform.rotation = Quaternion.Euler(pitch, yRot, 0f);
        Camera cam = GetComponentInChildren<Camera>();
        if (cam != null)
            cam.fieldOfView = fov;
    }

    public void SetScale(float scale)
    {
        m_Scale = scale;
        MixerTransform();
    }

    public void SetYRot(float yRotScale)
    {
        m_YRotScale = yRotScale;
        MixerTransform();
    }

    public void TweenScale(float scale)
    {
        TweenScale(scale, 0.3f);
    }

    public void TweenScale(float scale, float duration)
    {
        DOTween.To(() => m_Scale, v => { m_Scale = v; MixerTransform(); }, Mathf.Clamp01(scale), duration);
    }

    public void TweenRotY(float yRotScale)
    {
        TweenRotY(yRotScale, 0.3f);
    }

    public void TweenRotY(float yRotScale, float duration)
    {
        DOTween.To(() => m_YRotScale, v => { m_YRotScale = v; MixerTransform(); }, Mathf.Clamp01(yRotScale), duration);
    }

    public void GetCurrPos(out float x, out float z)
    {
        x = m_TrackPos.x;
        z = m_TrackPos.z;
    }

    /// <summary>
    /// Object mode: looks at the actor at pos from behind it (its facing angle in degrees), at once
    /// or moving there over half a second.
    /// </summary>
    public void SwapTrackObject(Vector3 pos, float angles, bool tween)
    {
        m_IsObjMode = true;
        m_YRotScale = Mathf.InverseLerp(MinYRot, MaxYRot, Mathf.DeltaAngle(0f, angles));
        if (tween)
        {
            MoveTo(pos.x, pos.z, Ease.OutQuad, 0.5f, false);
        }
        else
        {
            m_TrackPos = pos;
            MixerTransform();
        }
    }

    /// <summary>
    /// The tracked actor moved: in object mode the camera goes with it.
    /// </summary>
    public void OnTrackPosChanged(Vector3 pos)
    {
        if (!m_IsObjMode)
            return;
        m_TrackPos = pos;
        MixerTransform();
    }

    public void InterruptObjMode()
    {
        if (!m_IsObjMode)
            return;
        m_IsObjMode = false;
        if (OnInterruptObjMode != null)
            OnInterruptObjMode();
    }

    public void JumpToWorldPos(float x, float z)
    {
        m_TrackPos = new Vector3(x, m_TrackPos.y, z);
        MixerTransform();
        if (OnPoschanged != null)
            OnPoschanged(m_TrackPos);
    }

    public void MoveTo(float x, float z, Ease ease, float duration)
    {
        MoveTo(x, z, ease, duration, true);
    }

    /// <summary>
    /// Moves the track position to (x, z) over duration; interruptObjMode leaves object mode first.
    /// </summary>
    public void MoveTo(float x, float z, Ease ease, float duration, bool interruptObjMode)
    {
        if (interruptObjMode)
            InterruptObjMode();
        if (m_MoveTween != null && m_MoveTween.IsPlaying())
            m_MoveTween.Kill();
        Vector3 target = new Vector3(x, m_TrackPos.y, z);
        m_MoveTween = DOTween.To(() => m_TrackPos, v => { m_TrackPos = v; MixerTransform(); }, target, duration).SetEase(ease);
    }

    void OnTouchDown(Gesture gesture)
    {
        if (!EnabledTouch || gesture.deltaPosition == Vector2.zero)
            return;
        if (!m_Touched)
        {
            m_Touched = true;
            if (OnUserTouch != null)
                OnUserTouch();
            if (OnUserTouchLesson != null)
                OnUserTouchLesson(2);
        }
        InterruptObjMode();
        Quaternion turn = Quaternion.Euler(0f, YRot, 0f);
        Vector3 move = turn * new Vector3(gesture.deltaPosition.x, 0f, gesture.deltaPosition.y);
        m_TrackPos -= move * PanSpeed;
        MixerTransform();
        if (OnPoschanged != null)
            OnPoschanged(m_TrackPos);
    }

    void OnTouchUp(Gesture gesture)
    {
        m_Touched = false;
    }

    void OnTouchDown2Fingers(Gesture gesture)
    {
        if (!EnabledRot || gesture.deltaPosition.x == 0f)
            return;
        m_YRotScale += gesture.deltaPosition.x * RotSpeed;
        MixerTransform();
        UserDatas.SetUserData("CameraYRot", m_YRotScale.ToString());
        if (OnUserYRot != null)
            OnUserYRot();
    }

    void OnPinchIn(Gesture gesture)
    {
        Zoom(-gesture.deltaPinch * PinchSpeed);
    }

    void OnPinchOut(Gesture gesture)
    {
        Zoom(gesture.deltaPinch * PinchSpeed);
    }

    void Zoom(float delta)
    {
        if (!EnabledScale)
            return;
        m_Scale += delta;
        MixerTransform();
        UserDatas.SetUserData("CameraScale", m_Scale.ToString());
        if (OnUserTouchLesson != null)
            OnUserTouchLesson(1);
    }
}
