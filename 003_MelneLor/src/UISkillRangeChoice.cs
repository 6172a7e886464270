/*
 * Tracks a drag on a long-click button and exposes its direction as an angle in degrees around the
 * button's range widget, offset by SetRot. OnBeginDrag resets the state, and each OnDraging call
 * either clears ExistAngle or recomputes Angle for callers to read.
 */
using UnityEngine;
using MelneLor;

public class UISkillRangeChoice : MonoBehaviour
{
	public UILongClickButton Trigger;
	float m_rot = 0f;
	float m_Angle = 0;
	bool m_ExistAngle = false;
	Vector3 m_BeginPos;
	bool m_Draging = false;
	void Awake()
	{
		if (Trigger != null)
		{
			Trigger.OnDraging += OnDraging;
			Trigger.OnBeginDrag += OnBeginDrag;
		}
	}
	private void OnBeginDrag()
	{
		m_Angle = 0;
		m_Draging = false;
		m_BeginPos = Input.mousePosition;
	}
	private void OnDraging(bool inRange)
	{
		Vector3 pos = Input.mousePosition;
		bool preciseObserve = Vector3.Distance(Input.mousePosition, m_BeginPos) <= 10;
		if (!preciseObserve)
		{
			m_Draging = true;
		}
		// No angle is reported until the pointer first leaves a 10-pixel radius around the drag
		// start; after that m_Draging stays true for the rest of the drag.
		if (!m_Draging && preciseObserve)
		{
			m_ExistAngle = false;
			return;
		}
		Vector3 rangePos = Trigger.RangeWidget.worldCenter;
		Vector3 rangeScreenPos = UICamera.currentCamera.WorldToScreenPoint(rangePos);
		pos.z = rangeScreenPos.z;
		Vector3 dir = pos - rangeScreenPos;
		// A pointer within 10 pixels of the range widget's screen center gives no usable
		// direction, so ExistAngle is cleared and the previous Angle is kept.
		if (Vector3.Distance(pos, rangeScreenPos) < 10)
		{
			m_ExistAngle = false;
			return;
		}
		m_ExistAngle = true;
		float x = dir.x, y = dir.y;
		float dir_x = 1, dir_y = 0;
		FightMath.Normalize(ref x, ref y);
		FightMath.Normalize(ref dir_x, ref dir_y);
		m_Angle = FightMath.VectorAngle(dir_x, dir_y, x, y) * Mathf.Rad2Deg;
		m_Angle = FightMath.NormalizeAngle360(m_Angle - m_rot);
	}
	private void AutoShowHideSector(UITweener[] selectd, GameObject obj, UITweener[] tweens, ref bool selst)
	{
		bool st = selectd == tweens;
		if (selst == st)
		{
			return;
		}
		selst = st;
		if (st)
		{
			obj.SetActive(st);
		}
		foreach (var tween in tweens)
		{
			if (st)
			{
				tween.PlayForward();
			}
			else
			{
				tween.PlayReverse();
			}
		}
	}

	public void SetRot(float v)
	{
		m_rot = FightMath.NormalizeAngle360(v);
	}

	public float Angle
	{
		get
		{
			return m_Angle;
		}
	}

	public bool ExistAngle
	{
		get
		{
			return m_ExistAngle;
		}
	}

}
