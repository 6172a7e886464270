/*
 * Turns a sprite into a press-and-drag control. A press with exactly one touch starts a drag, and
 * LateUpdate then moves DragPoint each frame to where the pointer ray meets the RangeWidget plane,
 * clamped to a circle on screen. It also works out whether the pointer sits over the cancel circle
 * and switches the range, hot and cancel widgets to match. On release, the drag ends as a cancel
 * when the pointer is inside the cancel circle; otherwise OnEndDrag(false) is followed by OnClick.
 * m_Draging guards BeginDrag and EndDrag, so each runs once per drag.
 */
using UnityEngine;
using System;

public class UILongClickButton : UISprite
{
    /// <summary>
    /// Raised on release only if a drag was active and the pointer was outside the cancel circle,
    /// and always after OnEndDrag.
    /// </summary>
    public event Action OnClick;
    public event Action OnBeginDrag;
    /// <summary>
    /// The argument is true when the drag was cancelled, either by releasing over the cancel circle
    /// or by the component being disabled.
    /// </summary>
    public event Action<bool> OnEndDrag;
    /// <summary>
    /// Receives IsInRange on each LateUpdate while dragging, and once at the end of BeginDrag.
    /// </summary>
    public event Action<bool> OnDraging;

    /// <summary>
    /// 攻击范围激活态
    /// </summary>
    public GameObject RangeHot;

    /// <summary>
    /// 拖拽指示点
    /// </summary>
    public GameObject DragPoint;

    /// <summary>
    /// 攻击范围指示
    /// </summary>
    public UIWidget RangeWidget;

    /// <summary>
    /// 在按下一瞬间激发拖拽，某些手机上的第一个Dragging事件距离和方向都不对，1dp的Padding可避免这个问题
    /// </summary>
    public float RangePadding;

    /// <summary>
    /// 取消攻击范围
    /// </summary>
    public UIWidget CancelWidget;
    /// <summary>
    /// Subtracted from CancelWidget's larger side before halving, which gives the cancel hit
    /// radius.
    /// </summary>
    public float CancelWidgetPadding;

    /// <summary>
    /// 选中取消时的热区按钮
    /// </summary>
    public UIWidget CancelHotWidget;

    #region Public Properties
    public bool IsDraging { get { return m_Draging; } }
    public float MouseDestance { get { return m_MouseDestance; } }
    public bool IsInRange { get { return m_IsInRange; } }
    /// <summary>
    /// Ratio of the indicator's screen distance from the range centre to the range radius, capped
    /// at 1 and reset to 0 when the drag ends.
    /// </summary>
    public float RangeBFB { get { return m_Bfb; } }
    #endregion

    #region Private Fields
    private float m_MouseDestance = 0f;
    private bool m_Draging = false;
    private bool m_IsInRange = true;
    private float m_Bfb = 0f;
    #endregion

    #region MonoBehaviour Methods
    protected override void Awake()
    {
        base.Awake();
        UIEventListener.Get(gameObject).onPress += OnRangePress;
        HideAll();
    }

    void LateUpdate()
    {
        if (m_Draging)
            UpdateDragWidgetPos(true);
    }

    protected override void OnDisable()
    {
        // If a drag is in progress, it ends as a cancel so listeners receive OnEndDrag(true);
        // otherwise EndDrag returns at once.
        EndDrag(true);

        base.OnDisable();
    }
    #endregion

    #region Private Methods
    private void OnRangePress(GameObject go, bool state)
    {
        if (state)
        {
            // A press that comes with any touch count other than one never starts a drag.
            if (EasyTouch.GetTouchCount() != 1)
            {
                return;
            }

            BeginDrag();
        }
        else //touch up
        {
            if (m_Draging)
            {
                EndDrag(!m_IsInRange);

                if (m_IsInRange)
                {
                    if (OnClick != null)
                        OnClick();
                }
            }
        }
    }

    /// <summary>
    /// 拖拽激活
    /// </summary>
    void BeginDrag()
    {
        if (m_Draging) return;
        m_Draging = true;

        // DragPoint, RangeWidget and RangeHot are used without null checks on the drag path, so
        // they must be assigned.
        DragPoint.SetActive(true);

        if (CancelWidget != null)
            CancelWidget.gameObject.SetActive(true);

        if (CancelHotWidget != null)
            CancelHotWidget.gameObject.SetActive(false);

        // This first pass sets the positions, IsInRange and RangeBFB before OnBeginDrag, so its
        // handlers read current values; the second pass also posts OnDraging.
        UpdateDragWidgetPos(false);

        if (OnBeginDrag != null)
            OnBeginDrag();

        UpdateDragWidgetPos(true);
    }

    /// <summary>
    /// 拖拽结束
    /// </summary>
    /// <param name="isCancel"></param >
    void EndDrag(bool isCancel)
    {
        if (!m_Draging) return;
        m_Draging = false;
        m_Bfb = 0;

        HideAll();

        if (OnEndDrag != null)
            OnEndDrag(isCancel);
    }

    /// <summary>
    /// 隐藏拖拽相关UI
    /// </summary>
    void HideAll()
    {
        if (DragPoint != null)
            DragPoint.SetActive(false);

        if (RangeHot != null)
            RangeHot.SetActive(false);

        if (RangeWidget != null)
            RangeWidget.gameObject.SetActive(false);

        if (CancelWidget != null)
            CancelWidget.gameObject.SetActive(false);

        if (CancelHotWidget != null)
            CancelHotWidget.gameObject.SetActive(false);
    }

    private void UpdateDragWidgetPos(bool postEvt)
    {
        //1007 DragPoint
        //1008 RangeWidget需要判断是否在球型范围内，同时将RangeWidget与鼠标间的线与基准平面的焦点设为指示位置

        Vector3 pInput = Input.mousePosition;

        //1.adjust DragPoint
        Vector3 pRange = RangeWidget.worldCenter;  //范围中心
        Vector3 pRange2D = UICamera.currentCamera.WorldToScreenPoint(pRange); //攻击中心屏幕坐标
        // Half of the larger side minus padding, with the pre-halving size kept at 10 or more, so
        // the radius never drops below 5. Example: 200×150 with padding 2 gives max(10,198)×0.5 =
        // 99.
        float rangeSize = Mathf.Max(10, Mathf.Max(RangeWidget.width, RangeWidget.height) - RangePadding) * 0.5f;   //攻击范围半径的屏幕坐标

        //圆范围
        Vector3[] worldCorners = RangeWidget.worldCorners;
        // The cross product of two corner offsets from the centre is normal to the widget's plane.
        Vector3 normal = Vector3.Cross(worldCorners[0] - pRange, worldCorners[1] - pRange);
        Plane plane = MemoryManage.Create(new Plane(normal, pRange));
        Ray camRay = UICamera.currentCamera.ScreenPointToRay(pInput);
        Vector3 pRangeIndicator;
        float dist;
        // If the ray misses the plane, the indicator falls back to the range centre.
        if (plane.Raycast(camRay, out dist))
        {
            pRangeIndicator = camRay.GetPoint(dist);
        }
        else
        {
            pRangeIndicator = pRange;
        }

        //A:限制在球型范围内
        Vector3 pRangeIndicator2D = UICamera.currentCamera.WorldToScreenPoint(pRangeIndicator);
        float desToMid = Vector3.Distance(pRangeIndicator2D, pRange2D);
        // The clamp works in screen space. Example: centre (100,100), point (250,100), radius 99
        // gives (199,100), which is then mapped back to world space at the point's screen depth.
        if (desToMid > rangeSize)
        {
            Vector3 delta = pRangeIndicator2D - pRange2D;
            delta.Normalize();
            float r = rangeSize;
            pRangeIndicator2D = pRange2D + delta * r;
            pRangeIndicator = UICamera.currentCamera.ScreenToWorldPoint(pRangeIndicator2D);
        }

        DragPoint.transform.position = pRangeIndicator;

        // desToMid is measured before clamping, so the ratio can exceed 1 and is capped. Example:
        // 49.5/99 = 0.5, while 150/99 becomes 1.
        m_Bfb = (float)desToMid / rangeSize;
        if (m_Bfb > 1) m_Bfb = 1;

        // Matching z makes the distance a pure 2D screen distance.
        pInput.z = pRange2D.z;
        m_MouseDestance = Vector3.Distance(pInput, pRange2D);

        //B:是否在攻击范围内
        if (CancelWidget == null)
        {
            m_IsInRange = true;
        }
        else
        {
            Vector3 pCancel = CancelWidget.worldCenter;
            Vector3 pCancel2D = UICamera.currentCamera.WorldToScreenPoint(pCancel);

            float cr = Mathf.Max(10, Mathf.Max(CancelWidget.width, CancelWidget.height) - CancelWidgetPadding) * 0.5f;
            pInput.z = pCancel2D.z;

            // The pointer counts as in range unless it is strictly inside the cancel circle.
            m_IsInRange = !(Vector3.Distance(pCancel2D, pInput) < cr);
        }

        if (CancelHotWidget != null)
            CancelHotWidget.gameObject.SetActive(!m_IsInRange);

        // When there is no hot widget to replace it, the cancel widget stays visible even while
        // the pointer is over it.
        if (CancelWidget != null)
            CancelWidget.gameObject.SetActive(CancelHotWidget == null || m_IsInRange);

        RangeWidget.gameObject.SetActive(m_IsInRange);
        RangeHot.SetActive(!m_IsInRange);

        //实时同步状态
        if (postEvt && OnDraging != null)
            OnDraging(m_IsInRange);
    }
    #endregion
}
