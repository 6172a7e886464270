/*
 * Implements a drag-scrolled container. Reposition gathers every child ScrollItem, builds a
 * bounding box from their positions and sizes minus the margins, and puts the scroll at the box's
 * left/top corner. While the pointer is held, OnDrag turns the accumulated drag deltas into an
 * offset from the position captured at press, damping and then clamping it beyond the box edges.
 * On release, _OnMouseUp adds momentum, clamps the target into range and runs coScrollTo to ease
 * there. m_Scroll is the shared state, and every change is pushed to each item through
 * UpdateItemPos.
 */
using UnityEngine;
using System.Collections;
using Flip = UISprite.Flip;

public class ScrollContainer : MonoBehaviour {

	public float SpringRange_Left;
	public float SpringRange_Right;
	public float SpringRange_Top;
	public float SpringRange_Bottom;

	public float Margin_Left;
	public float Margin_Right;
	public float Margin_Top;
	public float Margin_Bottom;

	/// <summary>
	/// Per-axis multiplier on the release velocity; zero or a negative value turns momentum off on
	/// that axis.
	/// </summary>
	public Vector2 Momentum = MemoryManage.Create<Vector2> (new Vector2(1.0f, 1.0f));
	/// <summary>
	/// Units per second for the spring-back after release. Values below 0.0001 are raised to that
	/// floor.
	/// </summary>
	public Vector2 SpringSpeed = MemoryManage.Create<Vector2> (new Vector2(1.0f, 1.0f));
	public Vector2 ScrollScale = MemoryManage.Create<Vector2> (new Vector2(1.0f, 1.0f));
	/// <summary>
	/// Visible size. The scroll range on x runs from the box's left to right minus this width, and
	/// on y from top to bottom minus this height.
	/// </summary>
	public Vector2 ContainerSize = MemoryManage.Create<Vector2> (new Vector2(100.0f, 100.0f));
	public Flip DragFlip;

	private Vector2 m_Scroll = Vector2.zero;
	private Vector2 m_StartScroll = Vector2.zero;

	private ScrollItem[] items;
	private Vector2 m_toucheOffset;
	private bool m_isDraging;
	private Vector2 m_lastMomentum;
	private double m_lastMomentumTime;
	private Coroutine m_Coroutine;
	private BoundingBox2D m_BoundingBox = MemoryManage.Create<BoundingBox2D>(new BoundingBox2D());

	public void Reposition()
	{
		items = GetComponentsInChildren<ScrollItem>();

		m_BoundingBox.Reset();
		if (items != null && items.Length > 0)
		{
			foreach (ScrollItem item in items)
			{
				m_BoundingBox.Merge(
					item.pos.x,
					item.pos.y,
					item.size.x,
					item.size.y);
			}

			m_BoundingBox.CutMargin(Margin_Left, Margin_Top, Margin_Right, Margin_Bottom);
		}

		// With no items the box is only reset, so the start position is whatever Reset leaves in
		// left and top.
		m_Scroll = MemoryManage.Create<Vector2> (new Vector2(m_BoundingBox.left, m_BoundingBox.top));
		UpdateItemPos();
	}

	void Start () 
	{
		Reposition();
	}

	void UpdateItemPos()
	{
		foreach (var item in items)
		{
			item.Scroll = m_Scroll;
		}
	}

	/// <summary>
	/// Rubber-band curve for overshoot. It keeps the sign and returns sqrt(|d|/8): for example 32
	/// units past an edge become 2, and -8 becomes -1.
	/// </summary>
	float DistanceDamping(float distance)
	{
		if (distance < 0.0f)
		{
			return -Mathf.Sqrt(-distance / 8.0f);
		}
		else
		{
			return Mathf.Sqrt(distance / 8.0f);
		}
	}

	public void OnDrag(Vector2 delta)
	{
		switch (DragFlip)
		{
		case Flip.Horizontally:
			delta.x = -delta.x;
			break;
		case Flip.Vertically:
			delta.y = -delta.y;
			break;
		case Flip.Both:
			delta.x = -delta.x;
			delta.y = -delta.y;
			break;
		}
		
		m_toucheOffset += delta;
		Vector2 offset = m_toucheOffset;
		
		// Movement is ignored until the accumulated offset exceeds 10 units on either axis, so
		// taps don't scroll. Once past that threshold, the whole offset, including those first
		// units, applies.
		if (m_isDraging == false)
		{
			if (Mathf.Abs(offset.x) > 10.0f || Mathf.Abs(offset.y) > 10.0f)
			{
				m_isDraging = true;
			}
			else
			{
				return;
			}
		}
		
		offset.x *= ScrollScale.x;
		offset.y *= ScrollScale.y;
		
		// Velocity is taken from the latest flipped, unscaled delta. The tiny divisor keeps a zero
		// deltaTime from dividing by zero.
		m_lastMomentum = delta / (Time.deltaTime <= 0.0f ? 0.000001f : Time.deltaTime);
		m_lastMomentumTime = Time.realtimeSinceStartup;

		Vector2 endScroll = m_StartScroll + offset;

		// Soft edges: an overshoot past the range is replaced by its damped value, so 32 units
		// past the right limit end up 2 past it.
		if (endScroll.x > (m_BoundingBox.right - ContainerSize.x))
		{
			float distance = endScroll.x - (m_BoundingBox.right - ContainerSize.x);
			float damped = DistanceDamping(distance);
			float fix = damped - distance;
			endScroll.x += fix;
		}
		
		if (endScroll.x < (m_BoundingBox.left))
		{
			float distance = endScroll.x - m_BoundingBox.left;
			float damped = DistanceDamping(distance);
			float fix = damped - distance;
			endScroll.x += fix;
		}
		
		if (endScroll.y > (m_BoundingBox.bottom - ContainerSize.y))
		{
			float distance = endScroll.y - (m_BoundingBox.bottom - ContainerSize.y);
			float damped = DistanceDamping(distance);
			float fix = damped - distance;
			endScroll.y += fix;
		}
		
		if (endScroll.y < (m_BoundingBox.top))
		{
			float distance = endScroll.y - m_BoundingBox.top;
			float damped = DistanceDamping(distance);
			float fix = damped - distance;
			endScroll.y += fix;
		}
		
		// Hard edges: even after damping, the scroll may not pass the range by more than the
		// SpringRange values.
		if (endScroll.x > (m_BoundingBox.right + SpringRange_Right - ContainerSize.x))
		{
			float moveToRight = (m_BoundingBox.right + SpringRange_Right) - ContainerSize.x;
			endScroll.x = moveToRight;
		}
		
		if (endScroll.x < (m_BoundingBox.left - SpringRange_Left))
		{
			float moveToLeft = m_BoundingBox.left - SpringRange_Left;
			endScroll.x = moveToLeft;
		}
		
		if (endScroll.y > (m_BoundingBox.bottom + SpringRange_Bottom - ContainerSize.y))
		{
			float moveToBottom = (m_BoundingBox.bottom + SpringRange_Bottom) - ContainerSize.y;
			endScroll.y = moveToBottom;
		}
		
		if (endScroll.y < (m_BoundingBox.top - SpringRange_Top))
		{
			float moveToTop = m_BoundingBox.top - SpringRange_Top;
			endScroll.y = moveToTop;
		}
		
		m_Scroll = endScroll;
		UpdateItemPos();
	}

	public void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			m_toucheOffset = Vector2.zero;
			m_StartScroll = m_Scroll;
			m_isDraging = false;
			if (m_Coroutine != null)
			{
				StopCoroutine(m_Coroutine);
				m_Coroutine = null;
			}
		}
		else
		{
			_OnMouseUp();
		}
	}

	void _OnMouseUp()
	{
		if (!m_isDraging)
			return;
			
		m_isDraging = false;
		
		Vector2 endScroll = m_Scroll;
		Vector2 speed = SpringSpeed;
		if (speed.x < 0.0001f) speed.x = 0.0001f;
		if (speed.y < 0.0001f) speed.y = 0.0001f;
		
		float timeOffset = (float)(Time.realtimeSinceStartup - m_lastMomentumTime);
		// Momentum fades linearly with the time since the last drag event: full weight
		// immediately, half after 0.25 s, and none from 0.5 s on.
		float timeScale = (0.5f - timeOffset) / 0.5f;

		// Momentum applies only when the axis is strictly inside its range. Speed is then set to
		// the momentum itself, so coScrollTo takes |momentum / momentum| = 1 second on that axis,
		// unless the clamp below shortens the distance.
		if (Momentum.x > 0.0f && timeScale > 0.0f && endScroll.x > (m_BoundingBox.left) && endScroll.x < (m_BoundingBox.right - ContainerSize.x))
		{
			float momentum = m_lastMomentum.x * Momentum.x * timeScale;
			endScroll.x = m_Scroll.x + momentum;
			speed.x = momentum;
		}
		
		if (Momentum.y > 0.0f && timeScale > 0.0f && endScroll.y > (m_BoundingBox.top) && endScroll.y < (m_BoundingBox.bottom - ContainerSize.y))
		{
			float momentum = m_lastMomentum.y * Momentum.y * timeScale;
			endScroll.y = m_Scroll.y + momentum;
			speed.y = momentum;
		}

		// The target is clamped into the scroll range, so any overshoot left from dragging springs
		// back to the edge.
		if (endScroll.x < (m_BoundingBox.left))
		{
			endScroll.x = m_BoundingBox.left;
		}
		else if (endScroll.x > (m_BoundingBox.right - ContainerSize.x))
		{
			endScroll.x = (m_BoundingBox.right - ContainerSize.x);
		}

		if (endScroll.y < (m_BoundingBox.top))
		{
			endScroll.y = m_BoundingBox.top;
		}
		else if (endScroll.y > (m_BoundingBox.bottom - ContainerSize.y))
		{
			endScroll.y = (m_BoundingBox.bottom - ContainerSize.y);
		}
		
		// Only one animation runs at a time. OnPress(true) stops it and clears m_Coroutine, and
		// the coroutine clears the field itself when it ends.
		if (m_Coroutine == null)
		{
			m_Coroutine = StartCoroutine(coScrollTo(endScroll, speed));
		}
	}

	IEnumerator coScrollTo(Vector2 endScroll, Vector2 speed)
	{
		Vector2 startScroll = m_Scroll;
		
		// Each axis needs distance/speed seconds. The slower axis sets the shared duration, so
		// both axes arrive together.
		float xtime = speed.x == 0 ? 0 : Mathf.Abs((endScroll.x - startScroll.x) / speed.x);
		float ytime = speed.y == 0 ? 0 : Mathf.Abs((endScroll.y - startScroll.y) / speed.y);
		float countTime = Mathf.Max(ytime, xtime);
		float lostTime = 0;

		if (countTime <= 0.0f)
		{
			m_Coroutine = null;
			yield break;
		}

		while (true)
		{
			// Square-root easing moves fast at first: at a quarter of the duration the scroll is
			// already halfway.
			m_Scroll = Vector2.Lerp(startScroll, endScroll, (float)System.Math.Sqrt(lostTime / countTime));

			UpdateItemPos();
			
			if (lostTime == countTime)
				break;
			
			yield return null;
			
			lostTime += Time.deltaTime;
			// lostTime is clamped to countTime, so the next pass lands exactly on endScroll and
			// the equality check ends the loop.
			if (lostTime > countTime)
			{
				lostTime = countTime;
			}
		}
		
		m_Coroutine = null;
	}
}
