/*
 * Zooms a target object by moving it along its local z axis in response to UIFingerZoom pinch
 * events. It also resizes the clip region of the panel at rotateControl/map in step with that
 * depth. SetInfo sets the depth limits, midpoint and step, and SetSizeInfo then turns two panel
 * sizes into a linear mapping from depth to size. onShift and Move animate the depth over ten
 * timed steps. Crossing zMid in either direction updates CurrState and fires onShiftEvent and
 * onLuaShift.
 */
using UnityEngine;

public class UIZoomScale : MonoBehaviour
{
	private float zMin = -100f;

	private float zMax = 1000f;

	private float zMid = 200f;

	private float zDefault1 = 500f;

	private float zDefault2;

	private float zSpeed = 10f;

	private float x;

	private float xc;

	private float y;

	private float yc;

	private bool m_Enable = true;

	private float defaultZPosition;

	private float CurrDelta;

	private bool CurrState = true;

	private GameObject Target;

	public UIEventListener.BoolDelegate onShiftEvent;

	public QKEvent onLuaShift;

	private int ChangeCount;

	private float FastSpace;

	private bool isLarge;

	private bool isFast;

	private void Awake()
	{
		// Awake expects a UIFingerZoom component on the same object, and the subscription below
		// throws without one.
		UIFingerZoom component = base.gameObject.GetComponent<UIFingerZoom>();
		component.onZoom += UpdateZoomScale;
		Target = component.target;
		defaultZPosition = Target.transform.localPosition.z;
		SetEnable(true);
	}

	private void Start()
	{
	}

	public bool GetZoomState()
	{
		return CurrState;
	}

	public void BindEvent(UIEventListener.BoolDelegate _Event)
	{
		onShiftEvent += _Event;
	}

	public void onShift()
	{
		// Aims at zDefault2 while CurrState is true and at zDefault1 otherwise. For example, z=500
		// aiming at 0 gives num=500 and FastSpace=-50, so ten ticks 0.03 s apart end at 0.
		int num = (int)(Target.transform.localPosition.z - (CurrState ? zDefault2 : zDefault1));
		isLarge = (num < 0);
		ChangeCount = Mathf.Abs(num / (int)zSpeed) + 1;
		ChangeCount = 10;
		FastSpace = (float)(-(float)num) / 10f;
		InvokeRepeating("UpdateOnce", 0f, 0.03f);
	}

	public void Move(int _Value)
	{
		int num = (int)Target.transform.localPosition.z - _Value;
		isLarge = (num < 0);
		ChangeCount = 10;
		FastSpace = (float)(-(float)num) / 10f;
		InvokeRepeating("UpdateOnce", 0f, 0.03f);
	}

	public void Adjust(bool isLarge)
	{
		UpdateZoomScale(null, isLarge);
	}

	private void UpdateOnce()
	{
		// The tenth call cancels the repeat but still applies its own step, so exactly ten steps
		// run.
		ChangeCount--;
		if (ChangeCount == 0)
		{
			CancelInvoke("UpdateOnce");
		}
		isFast = true;
		UpdateZoomScale(null, isLarge);
	}

	private void UpdateZoomScale(GameObject _gb, bool _isLarge)
	{
		if (!m_Enable)
		{
			return;
		}
		UpdateCurrScale(_isLarge);
		float z = Target.transform.localPosition.z;
		float num = Target.transform.localPosition.z + CurrDelta;
		if (isFast)
		{
			// Animated steps use FastSpace and bypass the zMin/zMax checks that stop a pinch step.
			num = Target.transform.localPosition.z + FastSpace;
			isFast = false;
		}
		Target.transform.localPosition = MemoryManage.Create<Vector3>(new Vector3(Target.transform.localPosition.x, Target.transform.localPosition.y, num));
		GameObject gameObject =  GameObject.Find("rotateControl/map");
		if (gameObject == null)
		{
			return;
		}
		UIPanel component = gameObject.GetComponent<UIPanel>();
		Vector4 baseClipRegion = component.baseClipRegion;
		baseClipRegion.z = num * x + xc;
		baseClipRegion.w = num * y + yc;
		component.baseClipRegion = baseClipRegion;
		bool flag = z >= zMid;
		bool flag2 = num >= zMid;
		// The events fire only when this step moves z across zMid, not on every step.
		if (flag != flag2)
		{
			CurrState = flag2;
			if (onShiftEvent != null)
			{
				onShiftEvent(null, flag2);
			}
			if (onLuaShift != null)
			{
				onLuaShift.Call(Target);
			}
		}
	}

	private void UpdateCurrScale(bool _isLarge)
	{
		CurrDelta = 0f;
		// Movement stops only once z has already reached a limit, so one step can overshoot the
		// limit by up to zSpeed.
		if (Target.transform.localPosition.z >= zMax && _isLarge)
		{
			return;
		}
		if (Target.transform.localPosition.z <= zMin && !_isLarge)
		{
			return;
		}
		CurrDelta = (_isLarge ? zSpeed : (-zSpeed));
	}

	public void SetInfo(float _Max, float _Mid, float _Min, float _Def1, float _Def2, float _Speed)
	{
		zMin = _Min;
		zMax = _Max;
		zMid = _Mid;
		zDefault1 = _Def1;
		zDefault2 = _Def2;
		zSpeed = _Speed;
	}

	public void SetSizeInfo(int BigX, int SmallX, int BigY, int SmallY)
	{
		// This reads zMax and zMin, so it must come after SetInfo. Example: BigX 1000, SmallX 600,
		// zMax 1000 and zMin -100 give x≈0.364 and xc≈636.4, which yields a width of 1000 at
		// z=1000 and 600 at z=-100.
		x = (float)(BigX - SmallX) / (zMax - zMin);
		xc = (float)BigX - zMax * x;
		y = (float)(BigY - SmallY) / (zMax - zMin);
		yc = (float)BigY - zMax * y;
	}

	public void SetEnable(bool _isEnable)
	{
		m_Enable = _isEnable;
	}
}
