/*
 * Reports EasyTouch pinch gestures to the onZoom callback, passing target and a direction flag,
 * and switches off the UIDragScrollView on this object while a pinch is handled. Update re-enables
 * that component every frame, so it stays off only until the next Update runs.
 */
using UnityEngine;

public class UIFingerZoom : MonoBehaviour
{
	public GameObject target;

	public float x;

	public float y;

	public float distance = 10f;

	public float xSpeed = 250f;

	public float ySpeed = 120f;

	public float yMinLimit = -20f;

	public float yMaxLimit = 80f;

	private Vector3 tmp;

	private Vector2 oldPosition1;

	private Vector2 oldPosition2;

	public UIEventListener.FloatDelegate onRotate;

	public UIEventListener.BoolDelegate onZoom;

	private void OnEnable()
	{
		// A pinch-out gesture reaches OnPinchIn and reports false, while a pinch-in reaches
		// OnPinchOut and reports true; OnDisable removes the same pairs so the static events keep
		// no handler of a disabled object.
		EasyTouch.On_PinchOut += OnPinchIn;
		EasyTouch.On_PinchIn += OnPinchOut;
	}

	private void OnDisable()
	{
		EasyTouch.On_PinchIn -= OnPinchOut;
		EasyTouch.On_PinchOut -= OnPinchIn;
	}

	private void OnPinchIn(Gesture gesture)
	{
		isEnable(false);
		if (target == null)
		{
			return;
		}
		if (onZoom != null)
		{
			onZoom(target, false);
		}
	}

	private void OnPinchOut(Gesture gesture)
	{
		isEnable(false);
		if (target == null)
		{
			return;
		}
		if (onZoom != null)
		{
			onZoom(target, true);
		}
	}

	public void LateUpdate()
	{
	}

	public void isEnable(bool _value)
	{
		UIDragScrollView component = base.gameObject.GetComponent<UIDragScrollView>();
		component.enabled = _value;
	}

	public void Update()
	{
		isEnable(true);
	}

	private static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360f)
		{
			angle += 360f;
		}
		if (angle > 360f)
		{
			angle -= 360f;
		}
		return Mathf.Clamp(angle, min, max);
	}
}
