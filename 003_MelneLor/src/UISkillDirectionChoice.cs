/*
 * Turns a drag on a long-click button into one of six 60-degree direction sectors around the
 * button's range widget. Awake subscribes to the trigger's drag events and collects each sector's
 * tweeners. OnBeginDrag hides the sectors and clears the choice. Each OnDraging call then
 * recomputes the angle, picks a sector and an AIDirection, and DoSelChanged plays the matching
 * sector forward and the others in reverse. SetRot offsets both the measured angle and the
 * background, and changes are reported through OnChoiceChanged and read via CurrDir and
 * CurrAngle360.
 */
using UnityEngine;
using MelneLor;

public class UISkillDirectionChoice : MonoBehaviour
{
	/// <summary>
	/// Raised by the SelDir setter whenever the direction changes, and in Precise mode also
	/// whenever the measured angle changes, so one drag update can raise it twice.
	/// </summary>
	public event System.Action OnChoiceChanged;

	public UILongClickButton Trigger;
	public UIWidget RangeWidget;
	public float RangePadding;
	public GameObject Front;
	public bool Precise;
	public GameObject Behind;
	public GameObject FrontLeft;
	public GameObject FrontRight;
	public GameObject BehindLeft;
	public GameObject BehindRight;
	public GameObject Background;
	public GameObject BGGrid6;

	/// <summary>
	/// A sector counts as selected when the array passed to AutoShowHideSector is the same instance
	/// as its field here, so the comparison is by reference, not by contents.
	/// </summary>
	UITweener[] FrontTweeners = MemoryManage.Create<UITweener[]>(new UITweener[0]);
	UITweener[] BehindTweeners = MemoryManage.Create<UITweener[]>(new UITweener[0]);
	UITweener[] FrontLeftTweeners = MemoryManage.Create<UITweener[]>(new UITweener[0]);
	UITweener[] FrontRightTweeners = MemoryManage.Create<UITweener[]>(new UITweener[0]);
	UITweener[] BehindLeftTweeners = MemoryManage.Create<UITweener[]>(new UITweener[0]);
	UITweener[] BehindRightTweeners = MemoryManage.Create<UITweener[]>(new UITweener[0]);
	UITweener[] BackgroundTweeners = MemoryManage.Create<UITweener[]>(new UITweener[0]);
	/// <summary>
	/// Whether each sector is currently shown as selected, letting AutoShowHideSector skip sectors
	/// whose state is unchanged so their tweens are not restarted every frame.
	/// </summary>
	bool FrontSelectd = false;
	bool BehindSelectd = false;
	bool FrontLeftSelectd = false;
	bool FrontRightSelectd = false;
	bool BehindLeftSelectd = false;
	bool BehindRightSelectd = false;
	/// <summary>
	/// Rotation offset set by SetRot and subtracted from every measured angle.
	/// </summary>
	float m_rot = 0f;
	float m_selDir360 = 0;
	AIDirection m_selDir = AIDirection.None;
	bool m_DirChoiceEnable = true;
	Vector3 m_BeginPos;
	/// <summary>
	/// Latches true once the pointer moves more than 10 pixels from the drag start and stays true
	/// until the next OnBeginDrag, so coming back near the start still selects a sector.
	/// </summary>
	bool m_Draging = false;


	void Awake()
	{
		if (Trigger != null)
		{
			Trigger.OnDraging += OnDraging;
			Trigger.OnBeginDrag += OnBeginDrag;

		}
		if (Front != null)
		{
			FrontTweeners = Front.GetComponentsInChildren<UITweener>();
		}
		if (Behind != null)
		{
			BehindTweeners = Behind.GetComponentsInChildren<UITweener>();
		}
		if (FrontLeft != null)
		{
			FrontLeftTweeners = FrontLeft.GetComponentsInChildren<UITweener>();
		}
		if (FrontRight != null)
		{
			FrontRightTweeners = FrontRight.GetComponentsInChildren<UITweener>();
		}
		if (BehindLeft != null)
		{
			BehindLeftTweeners = BehindLeft.GetComponentsInChildren<UITweener>();
		}
		if (BehindRight != null)
		{
			BehindRightTweeners = BehindRight.GetComponentsInChildren<UITweener>();
		}

	}

	/// <summary>
	/// Hides every sector object and clears all selection flags; setting SelDir to None raises
	/// OnChoiceChanged only if a direction was set.
	/// </summary>
	private void OnBeginDrag()
	{
		m_BeginPos = Input.mousePosition;
		m_Draging = false;
		if (Front != null)
		{
			Front.SetActive(false);
		}
		if (Behind != null)
		{
			Behind.SetActive(false);
		}
		if (FrontLeft != null)
		{
			FrontLeft.SetActive(false);
		}
		if (FrontRight != null)
		{
			FrontRight.SetActive(false);
		}
		if (BehindLeft != null)
		{
			BehindLeft.SetActive(false);
		}
		if (BehindRight != null)
		{
			BehindRight.SetActive(false);
		}
		FrontSelectd = BehindSelectd = FrontLeftSelectd = FrontRightSelectd = BehindLeftSelectd = BehindRightSelectd = false;
		SelDir = AIDirection.None;
	}

	private void OnDraging(bool inRange)
	{
		UITweener[] selectd = null;
		float range = RangeWidget == null ? 10 : Mathf.Max(10, Mathf.Max(RangeWidget.width, RangeWidget.height) - this.RangePadding);
		bool preciseObserve = Vector3.Distance(Input.mousePosition, m_BeginPos) <= 10;
		if (!preciseObserve)
		{
			m_Draging = true;
		}
		// No sector is chosen while choice is disabled, before the pointer first leaves the
		// 10-pixel start radius, or when the trigger's MouseDestance is 1 or less.
		bool reset = !m_DirChoiceEnable || (!m_Draging && preciseObserve) || Trigger.MouseDestance <= 1;
		if (inRange && !reset)
		{
			Vector3 pos = Input.mousePosition;
			// The angle is taken around the screen position of the trigger's range widget center,
			// not the drag start; z is copied so the difference lies only in screen X and Y.
			Vector3 objPos = Trigger.RangeWidget.worldCenter;
			Vector3 objScreenPos = UICamera.currentCamera.WorldToScreenPoint(objPos);
			pos.z = objScreenPos.z;
			Vector3 dir = pos - objScreenPos;
			float x = dir.x, y = dir.y;
			float dir_x = 1, dir_y = 0;
			FightMath.Normalize(ref x, ref y);
			FightMath.Normalize(ref dir_x, ref dir_y);
			float m_selDirOldValue = m_selDir360;
			// Angle from the +X reference to the drag direction, converted from radians, then
			// offset by m_rot; for example a raw 100 with m_rot 30 gives 70, which selects
			// FrontLeft and UpRight.
			m_selDir360 = FightMath.VectorAngle(dir_x, dir_y, x, y) * Mathf.Rad2Deg;
			m_selDir360 = FightMath.NormalizeAngle360(m_selDir360 - m_rot);
			float Angle = m_selDir360;
			// Six 60-degree sectors with exclusive lower and inclusive upper bounds, so exactly 30
			// is Front and exactly 90 is FrontLeft; Front wraps around 0.
			if ((Angle > 330 || Angle <= 30))
			{
				selectd = FrontTweeners;
				SelDir = AIDirection.Right;
			}
			else if (Angle > 30 && Angle <= 90)
			{
				selectd = FrontLeftTweeners;
				SelDir = AIDirection.UpRight;
			}
			else if (Angle > 90 && Angle <= 150)
			{
				selectd = BehindLeftTweeners;
				SelDir = AIDirection.LeftUp;
			}
			else if (Angle > 150 && Angle <= 210)
			{
				selectd = BehindTweeners;
				SelDir = AIDirection.Left;
			}
			else if (Angle > 210 && Angle <= 270)
			{
				selectd = BehindRightTweeners;
				SelDir = AIDirection.DownLeft;
			}
			else if (Angle > 270 && Angle <= 330)
			{
				selectd = FrontRightTweeners;
				SelDir = AIDirection.RightDown;
			}

			if (Precise && m_selDirOldValue != m_selDir360)
			{
				if (OnChoiceChanged != null) OnChoiceChanged.Invoke();
			}
		}
		else
		{
			// Read before clearing so that in Precise mode leaving the range sends an extra
			// notification on top of the one from the SelDir setter.
			bool args = Precise && m_selDir != AIDirection.None;
			SelDir = AIDirection.None;
			if (args && OnChoiceChanged != null) OnChoiceChanged.Invoke();
		}
		// Precise mode passes null so no sector stays highlighted and hides BGGrid6; otherwise the
		// chosen sector, or null after a reset, is shown.
		DoSelChanged(Precise ? null : selectd);
		if (BGGrid6 != null)
		{
			BGGrid6.SetActive(!Precise);
		}
	}
	public AIDirection CurrDir
	{
		get
		{
			return m_selDir;
		}
	}

	/// <summary>
	/// Gets the current angle360.
	/// </summary>
	/// <value>The current angle360.</value>
	public float CurrAngle360
	{
		get
		{
			return m_selDir360;
		}
	}

	/// <summary>
	/// When the selection state changes, a newly selected sector has its object activated and its
	/// tweens played forward; a deselected one plays them in reverse without deactivating the
	/// object.
	/// </summary>
	private void AutoShowHideSector(UITweener[] selectd, GameObject obj, UITweener[] tweens, ref bool selst)
	{
		bool st = selectd == tweens;
		if (selst == st)
		{
			return;
		}
		selst = st;
		if (st && obj != null)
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

	/// <summary>
	/// Normalizes the offset and rotates Background around Z by it so the drawn sectors line up
	/// with the angle ranges used in OnDraging.
	/// </summary>
	public void SetRot(float v)
	{
		m_rot = FightMath.NormalizeAngle360(v);
		if (Background != null)
		{
			Background.transform.localRotation = Quaternion.Euler(0, 0, m_rot);
		}
	}

	public bool DirChoiceEnable
	{
		get
		{
			return m_DirChoiceEnable;
		}
		set
		{
			if (m_DirChoiceEnable == value)
			{
				return;
			}
			m_DirChoiceEnable = value;
			// Disabling clears the direction at once; later drag updates keep it cleared through
			// the reset check.
			if (!m_DirChoiceEnable)
			{
				SelDir = AIDirection.None;
			}
		}
	}

	void OnEnable()
	{
		if (Background != null)
		{
			Background.SetActive(true);
		}
	}
	void OnDisable()
	{
		if (Background != null)
		{
			Background.SetActive(false);
		}
	}

	void DoSelChanged(UITweener[] selectd)
	{
		this.AutoShowHideSector(selectd, Front, FrontTweeners, ref FrontSelectd);
		this.AutoShowHideSector(selectd, Behind, BehindTweeners, ref BehindSelectd);
		this.AutoShowHideSector(selectd, FrontLeft, FrontLeftTweeners, ref FrontLeftSelectd);
		this.AutoShowHideSector(selectd, FrontRight, FrontRightTweeners, ref FrontRightSelectd);
		this.AutoShowHideSector(selectd, BehindLeft, BehindLeftTweeners, ref BehindLeftSelectd);
		this.AutoShowHideSector(selectd, BehindRight, BehindRightTweeners, ref BehindRightSelectd);
	}

	/// <summary>
	/// Raises OnChoiceChanged only on a real change, so assigning the same direction again is
	/// silent.
	/// </summary>
	AIDirection SelDir
	{
		set
		{
			if (m_selDir == value)
			{
				return;
			}
			m_selDir = value;
			if (OnChoiceChanged != null) OnChoiceChanged.Invoke();
		}
	}

}
