//=============
//  一个弹出菜单
//=============

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Slides a menu's child objects in and out with spring animations, toggled by a pop button and a
/// pack button. Start caches each child's local position once, hooks both buttons to one click
/// handler, and then calls pop or pack with a huge strength to set the starting state. pack moves
/// all children past the edge given by the widget's pivot and turns off their colliders and
/// UIButtonOffset. pop springs them back to the cached positions and turns those back on. Each call
/// swaps which button is active, records the new state and passes it to the state-changed event.
/// </summary>
[AddComponentMenu("QK/UI/UIPopMenu")]
class UIPopMenu : MonoBehaviour
{
    public GameObject PopButton;		// 弹出按钮
    public GameObject PackButton;		// 收起按钮
    public bool StartPop = false;		// 是否刚开始的时候直接弹出菜单
    public float strength = 15.0f;		// 弹出动画速度

    //====================
    //  事件
    //====================

    bool m_IsPopd = false;
    IQKEvent _Evt_PopStateChanged;
    public IQKEvent Evt_PopStateChanged
    {
        get
        {
            return _Evt_PopStateChanged;
        }
        set
        {
            // Setting a new handler disposes the old one first, so assigning null, as OnDestroy
            // does, releases it.
            if (_Evt_PopStateChanged != null)
            {
                _Evt_PopStateChanged.Dispose();
                _Evt_PopStateChanged = null;
            }
            _Evt_PopStateChanged = value;
        }
    }
    void OnDestroy()
    {
        Evt_PopStateChanged = null;
    }

    class PopMenuItem
    {
        public GameObject obj;
        public Vector3 InitialPos;
    }

    List<PopMenuItem> m_Items = MemoryManage.Create<List<PopMenuItem>>(new List<PopMenuItem>());

    // Use this for initialization
    public void Start()
    {
        // 子节点初始位置缓存
        for (int i = 0, imax = gameObject.transform.childCount; i < imax; ++i)
        {
            // Children are read only here, so any child added later is never animated.
            PopMenuItem item = MemoryManage.Create<PopMenuItem>(new PopMenuItem());
            item.obj = gameObject.transform.GetChild(i).gameObject;
            // InitialPos is the open layout, and both pack and pop work from it.
            item.InitialPos = item.obj.transform.localPosition;
            m_Items.Add(item);
        }

        // 注册弹窗和收起按钮
        if (PopButton != null)
        {
            UIEventListener.Get(PopButton).onClick += OnPopBtnClick;
        }

        if (PackButton != null)
        {
            // Both buttons run the same toggle, which chooses from m_IsPopd rather than from which
            // button was clicked.
            UIEventListener.Get(PackButton).onClick += OnPopBtnClick;
        }

		if (StartPop)
		{
			// A strength far above the default of 15 makes the spring reach its target almost at
			// once, so the menu starts in place.
			pop(9999999);
		}
		else
		{
			pack(9999999);
        }
    }

    // 收起菜单
    public void pack()
    {
        pack(strength);
    }

    public void pack(float sth)
    {
        // 按钮显示
        if (PackButton != null)
        {
            PackButton.SetActive(false);
        }
        if (PopButton != null)
        {
            PopButton.SetActive(true);
        }

        // 状态改变
        m_IsPopd = false;
        // The event fires before the widget check, so listeners hear the change even when no
        // UIWidget is found and nothing moves.
        if (_Evt_PopStateChanged != null)
            _Evt_PopStateChanged.Call(m_IsPopd);

        // 取得当前菜单的锚点
        UIWidget widget = gameObject.GetComponent<UIWidget>();
        if (widget == null)
        {
            Debug.LogError("UIPopMenu必须绑定在一个Widget上");
            return;
        }
        UIWidget.Pivot iMenuPivot = widget.pivot;
        // The bounds start inverted so the first item's position sets all four.
        float maxX = -9999999.0f;
        float minX = 9999999.0f;
        float maxY = -9999999.0f;
        float minY = 9999999.0f;

        // 计算范围
        for (int i = 0; i < m_Items.Count; ++i)
        {
            PopMenuItem item = m_Items[i];
            float x = item.InitialPos.x;
            float y = item.InitialPos.y;
            if (x > maxX)
            {
                maxX = x;
            }
            if (x < minX)
            {
                minX = x;
            }
            if (y > maxY)
            {
                maxY = y;
            }
            if (y < minY)
            {
                minY = y;
            }

            // 禁止各种行为
            item.obj.EnableCollider(false);
            item.obj.EnableComponent<UIButtonOffset>(false);
        }

        // 根据菜单锚点进行收起
        float offsetX = 0;
        float offsetY = 0;
        // Any other pivot, such as centre or a corner, leaves both offsets at zero, so the items
        // stay where they are but still can't be clicked.
        switch (iMenuPivot)
        {
            case UIWidget.Pivot.Left:
                {
                    // For example, with x values from 20 to 200, offsetX is -210, so the rightmost
                    // item ends at -10, just left of the pivot.
                    offsetX = -maxX - 10;
                }
                break;
            case UIWidget.Pivot.Right:
                {
                    // This mirrors Left: the leftmost item ends 10 units right of the pivot.
                    offsetX = -minX + 10;
                }
                break;
            case UIWidget.Pivot.Bottom:
                {
                    offsetY = -maxY - 10;
                }
                break;
            case UIWidget.Pivot.Top:
                {
                    offsetY = -minY + 10;
                }
                break;
        }

        // 每一个子节点根据当前偏移回退
        for (int i = 0; i < m_Items.Count; ++i)
        {
            PopMenuItem item = m_Items[i];
            Vector3 pos = item.InitialPos;
            pos.x += offsetX;
            pos.y += offsetY;
            // Every item gets the same offset, so the spacing between items is kept while packed.
            SpringPosition.Begin(item.obj, pos, sth);
        }
    }

    // 弹出菜单
    public void pop()
    {
        pop(strength);
    }

    public void pop(float sth)
    {
        // 按钮显示
        if (PopButton != null)
        {
            PopButton.SetActive(false);
        }
        if (PackButton != null)
        {
            PackButton.SetActive(true);
        }

        // 状态改变
        m_IsPopd = true;
        if (_Evt_PopStateChanged != null)
            _Evt_PopStateChanged.Call(m_IsPopd);

        // 将子节点回归到原位
        for (int i = 0; i < m_Items.Count; ++i)
        {
            PopMenuItem item = m_Items[i];
            item.obj.EnableCollider(true);
            item.obj.EnableComponent<UIButtonOffset>(true);
            // The items spring straight back to their cached open positions, with no offset.
            SpringPosition.Begin(item.obj, item.InitialPos, sth);
        }
    }

    void OnPopBtnClick(GameObject obj)
    {
        if (m_IsPopd)
        {
            pack();
        }
        else
        {
            pop();
        }
    }
}
