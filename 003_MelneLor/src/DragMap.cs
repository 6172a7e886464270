/*
 * Turns EasyTouch gestures into map panning and pinch zoom. One-finger drags that have moved at
 * least 10 pixels from their start point are turned by the camera yaw from TransformMixer and sent
 * to BoxScrollObject.MoveTo, and releasing the finger calls MoveEnd. Two-finger drags record a
 * baseline finger distance and scale on their first event, then turn later distance changes into a
 * new scale through SetScale. SetScale clamps the scale, sets the transform's local z and resizes
 * the limiter areas. Touch handlers are added in OnEnable and removed in OnDisable, and the
 * components they use are fetched in Awake.
 */
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(TransformMixer))]
public class DragMap : MonoBehaviour {

    private BoxScrollObject m_ScrollObject;	
	public ScrollAreaLimiter CmLimiter;
	
	public Bounds mMinBounds = new Bounds(new Vector3(115f, -150f, 0f), new Vector3(1300f, 1300f, 1000f));//镜头缩放0.5时的拖动范围
	public Bounds mMaxBounds = new Bounds (new Vector3 (115f, -150f, 0f), new Vector3 (1700f, 1600f, 1000f));//镜头缩放1时的拖动范围
	
    //最小最大缩放
    public float scaleMin = 0.5f;
    public float scaleMax = 1f;
    private float m_Scale = 0.5f;
	public float Speed = 1f;
	
    /// <summary>
    /// 300 equals 600*(1-0.5), the depth SetScale derives for the starting scale of 0.5.
    /// </summary>
    private float offsetZ = 300f;
	
	private TransformMixer m_TransformMixer;
	
	bool m_EnabledTouch = true;
	bool m_EnabledScale = true;

	public bool EnabledTouch
	{
		get{return m_EnabledTouch;}
		set{m_EnabledTouch = value;}
	}

	public bool EnabledScale
	{
		get{return m_EnabledScale;}
		set{m_EnabledScale = value;}
	}

	public float OffsetZ
	{
		get{return offsetZ;}
		set{offsetZ = value;}
	}

	
	
    void Awake()
    {
        m_ScrollObject = GetComponent<BoxScrollObject>();
		m_TransformMixer = GetComponent<TransformMixer>();
    }

    void Start()
    {
    }

	void OnEnable()
	{
		EasyTouch.On_TouchDown += OnTouchDownHandler;		
		EasyTouch.On_TouchUp += OnTouchUpHandler;		
		
		EasyTouch.On_TouchDown2Fingers += OnTouchDown2Fingers;
		EasyTouch.On_TouchUp2Fingers += OnTouchUp2Fingers;
	}
	
	void OnDisable()
	{
		EasyTouch.On_TouchDown -= OnTouchDownHandler;		
		EasyTouch.On_TouchUp -= OnTouchUpHandler;	
		
		EasyTouch.On_TouchDown2Fingers -= OnTouchDown2Fingers;
		EasyTouch.On_TouchUp2Fingers -= OnTouchUp2Fingers;
	}
		
	/// <summary>
	/// Stays false until a drag passes the 10 pixel threshold, so short taps neither move the map
	/// nor call MoveEnd.
	/// </summary>
	bool IsTouching = false;
	void OnTouchDownHandler(Gesture gesture)
	{
		if(!m_EnabledTouch || gesture.touchCount>1)
			return;
		
		if(!IsTouching)
		{
			float distance = Vector2.Distance(gesture.position,gesture.startPosition);	//对比起始ay置，滑动距离小于10像素，则不移动地图		
			if(distance < 10f)	return;
			
			IsTouching = true;
		}
		
		float speed = Speed;
		
		float fOy = m_TransformMixer.MainRotationTransform.Value.eulerAngles.y;
		float fOx = m_TransformMixer.MainRotationTransform.Value.eulerAngles.x;
		
		// Only the yaw is applied, so with yaw 0 a horizontal finger move maps to world left and a
		// vertical one to world down.
		Vector3 ncdir = Quaternion.Euler(0f,fOy,0f)*Vector3.left;
		Vector3 wcdir = Quaternion.Euler(0f,fOy,0f)*Vector3.down;
		
		ncdir.Normalize();
		wcdir.Normalize();
		
		Vector3 delta = ncdir*gesture.deltaPosition.x*speed + wcdir*gesture.deltaPosition.y*speed;
		
		Vector3 Position = m_ScrollObject.ScrollLogicPosition - delta;
		
		// Forcing z keeps panning from changing the depth that SetScale set for the current zoom.
		Position.z = offsetZ;
		
		m_ScrollObject.MoveTo(Position);
	}

	void OnTouchUpHandler(Gesture gesture)
	{
		if(IsTouching)
		{
			m_ScrollObject.MoveEnd();
			IsTouching = false;
		}
	}
	
	
	bool  m_hasTwoFingerDistance = false;
	
	Vector2 m_lastPoint1;
	Vector2 m_lastPoint2;
	
	float m_twoFingerScaleDistance = 0f;
	float m_twoFingerScale;	
	void OnTouchDown2Fingers(Gesture gesture)
	{
		if(gesture.touchCount != 2)
			return;		
		
		Gesture gesture1;
		Gesture gesture2;
		EasyTouch.GetTowFinger (out gesture1,out gesture2);
		
		// The first event only stores a baseline and stops any running scale tween, which would
		// otherwise fight the pinch.
		if(!m_hasTwoFingerDistance)
		{
            m_lastPoint1 = gesture1.position;
            m_lastPoint2 = gesture2.position;

            m_twoFingerScaleDistance = Vector2.Distance(gesture1.position, gesture2.position);
            m_twoFingerScale = m_Scale;
            m_hasTwoFingerDistance = true;
			
			StopScaleTweener();
			
			return;
		}
		
		float newDistance = Vector2.Distance(gesture1.position, gesture2.position);
		
		if(m_EnabledScale)
		{			
			// The scale is measured from the baseline, not the last frame. On a 1080x1920 screen,
			// spreading the fingers 540 pixels apart adds 0.5.
			float newScale = m_twoFingerScale+(newDistance-m_twoFingerScaleDistance)*InOutScale;
			
			SetScale(newScale);
		}
		
		m_lastPoint1 = gesture1.position;
		m_lastPoint2 = gesture2.position;
	}
	void OnTouchUp2Fingers(Gesture gesture)
	{
		m_hasTwoFingerDistance = false;

        if (m_EnabledScale)
        {
            if (m_Scale < 0 || m_Scale > 1)
            {
                int i = m_Scale < 0 ? 0 : 1;
                this.TweenScale(i);
            }
        }
	}
	
	Tweener m_scaleTweener = null;
	
	public void TweenScale(float to,float time=0.3f)
	{
		StopScaleTweener();
		
		// Writing through SetScale keeps each tween step clamped and the limiter areas updated.
		// SetUpdate(true) lets the tween ignore Time.timeScale.
		m_scaleTweener = DOTween.To(() =>m_Scale,v=>SetScale(v), to, time)
			.SetAutoKill(true)
			.SetEase(Ease.OutExpo)
			.SetUpdate(true);
	}
	
	void StopScaleTweener()
	{
		// Kill(false) stops the tween where it is, without jumping to the end value.
		if(m_scaleTweener!=null && m_scaleTweener.IsActive())
		{
			m_scaleTweener.Kill(false);
		}
	}
	
	/// <summary>
	/// 设置缩放	/// </summary>
	/// <param name="scale">从scaleMin至scaleMax</param>
	public void SetScale(float scale)
	{		
		if(scale<scaleMin)
		{
			scale = scaleMin;
		}else if(scale>scaleMax)
		{
			scale = scaleMax;
		}		
		m_Scale = scale;
		
		// Scale 0.5 gives a depth of 300, and scale 1 gives 0.
		offsetZ = 600f*(1f-m_Scale);
		
		transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,offsetZ);
		
		// Extents change linearly between the min and max bounds. With the defaults, x has a slope
		// of 400 and an offset of 450, so scale 0.75 gives an extent of 750.
		float scaleX = (mMaxBounds.extents.x - mMinBounds.extents.x)/(scaleMax - scaleMin);
		float scaleY = (mMaxBounds.extents.y - mMinBounds.extents.y)/(scaleMax - scaleMin);

		float offsetX = mMaxBounds.extents.x - scaleX*1f;
		float offsetY = mMaxBounds.extents.y - scaleY*1f;
		
		float TempX = scaleX*m_Scale+offsetX;
		float TempY = scaleY*m_Scale+offsetY;
		
		CmLimiter.Area.extents = new Vector3 (TempX, TempY, CmLimiter.Area.extents.z);
		// The soft area is kept 50 units wider than the hard area in x and y.
		CmLimiter.SoftArea.extents = CmLimiter.Area.extents + new Vector3 (50f,50f,CmLimiter.SoftArea.extents.z);
	}
	
	float InOutScale
	{
		get
		{
			// The result is 1 divided by the shorter screen side.
			float c = 2f/Mathf.Min(Screen.height,Screen.width);

			return c*0.5f;
		}
	}

    public void MoveTo(Vector3 localPos)
    {
        // Uses the same depth rule as drags, so outside moves keep the current zoom depth.
        localPos.z = offsetZ;

        m_ScrollObject.MoveTo(localPos);
    }
}
