/*
 * Pans the main-city view by moving this object's BoxScrollObject in response to single-finger
 * EasyTouch touches, turning the finger delta by the TransformMixer's current heading. Awake
 * caches the mixer and publishes the static Single. Start subscribes to the touch events and
 * fetches the BoxScrollObject, and OnDestroy unsubscribes and clears Single. A touch only starts a
 * drag once it is at least 10 units from where it began; after that each touch-down event moves
 * the scroll position until touch-up ends the move. EnabledTouch gates both dragging and
 * JumpToWorldPos.
 */
using UnityEngine;
using System;

/// <summary>
/// 主城摄像机移动(非cameracontr类型控制)
/// </summary>
[RequireComponent(typeof(TransformMixer))]
public class ZhuchengCameraCtrl : MonoBehaviour
{
    /// <summary>
    /// The last instance to run Awake wins, and any destroyed instance clears it.
    /// </summary>
    public static ZhuchengCameraCtrl Single = null;
    /// <summary>
    /// 滑动系数
    /// </summary>
    private const float TouchScale = 0.015f;

    private bool m_IsDragd = false;

    private bool m_EnabledTouch = true;

    private bool IsTouching;

    private BoxScrollObject m_ScrollObject = null;

    private TransformMixer m_TransformMixer;
    void Awake()
    {
        m_TransformMixer = GetComponent<TransformMixer>();
        Single = this;
    }

    // Use this for initialization
	void Start()
	{
        EasyTouch.On_TouchDown += OnTouchDownHandler;
        EasyTouch.On_TouchUp += OnTouchUpHandler;
        // Fetched in Start, so JumpToWorldPos or WorldPos used before Start would hit a null
        // m_ScrollObject.
        m_ScrollObject = GetComponent<BoxScrollObject>();
    }

    void OnDestroy()
    {
        EasyTouch.On_TouchDown -= OnTouchDownHandler;
        EasyTouch.On_TouchUp -= OnTouchUpHandler;
        Single = null;
    }

    void OnTouchDownHandler(Gesture gesture)
    {
        // Multi-finger touches never move the view.
        if (!m_EnabledTouch || gesture.touchCount > 1) 
            return;

        if (!IsTouching)
        {
            //过滤滑动
            var distance = Vector2.Distance(gesture.position, gesture.startPosition);
            // A touch 6 units from its start clears the drag flag and moves nothing; once a drag
            // has begun the threshold is not checked again until touch-up.
            if (distance < 10)
            {
                m_IsDragd = false;
                return;
            }
            m_IsDragd = true;
            IsTouching = true;
        }

        float heading = m_TransformMixer.MainRotationTransform.Value.eulerAngles.y;
        // At heading 0 forward is -x and right is -z, so a delta of (100, 0) gives an offset of
        // (-1.5, 0, 0), and subtracting it raises the scroll x by 1.5.
        Vector3 playerForward = Quaternion.Euler(0,heading,0)*Vector3.left;
        Vector3 playerRight = Quaternion.Euler(0, heading, 0) * Vector3.back;
        playerForward.Normalize();
        playerRight.Normalize();

        Vector3 logicOffset = playerForward * gesture.deltaPosition.x * TouchScale +
                    playerRight * gesture.deltaPosition.y * TouchScale;

        Vector3 wpos = m_ScrollObject.ScrollLogicPosition;
        wpos -= logicOffset;

        m_ScrollObject.MoveTo(wpos);
    }

    public bool IsDragd
    {
        get
        {
            return m_IsDragd;
        }
    }

    public void JumpToWorldPos(float x, float z)
    {
        if (!m_EnabledTouch)
        {
            return;
        }

        Vector3 to = new Vector3();
        to.x = x;
        // Keeps the current height so a jump changes only x and z.
        to.y = m_ScrollObject.ScrollLogicPosition.y;
        to.z = z;
        m_ScrollObject.JumpTo(to);
    }

    public Vector3 WorldPos
    {
        get
        {
            return m_ScrollObject.ScrollLogicPosition;
        }
    }

    public bool EnabledTouch
    {
        get
        {
            return m_EnabledTouch;
        }

        set
        {
            m_EnabledTouch = value;
        }
    }

    void OnTouchUpHandler(Gesture gesture)
    {
        // Runs on every touch-up, including taps, multi-finger touches and touches while input is
        // disabled.
        m_ScrollObject.MoveEnd();

        IsTouching = false;
    }

    public void UpdateTransformMixer()
    {
        m_TransformMixer.ManualUpdate();
    }
}
