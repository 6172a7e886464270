/*
 * Shows short floating tips that stack upward. After a pause, each tip drifts toward a hide
 * position while it fades out. PopMsg clones a template item, pushes older tips up to make room
 * and starts coUpdate if it is not running. coUpdate ages every tip each frame and starts the move
 * and fade tweens when a tip passes waitTime. A timer then destroys the tip through OnDestroyItem,
 * which also removes it from the list. The loop ends and clears its flag once the list is empty.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class wnd_poptip : wnd_base
{
    public const string ResName = "ui_poptip";
    public const string DependPacks = "rom_share";
    /// <summary>
    /// Seconds a tip stays still before it starts moving and fading.
    /// </summary>
    const float waitTime = 1.5f;
    /// <summary>
    /// Movement speed in local units per second; together with the distance, it sets each tip's
    /// tween length.
    /// </summary>
    const float movespeed = 150;

    class TipItem
    {
        public GameObject obj;
        /// <summary>
        /// Seconds since the tip was popped, reset to 0 whenever the same text is popped again.
        /// </summary>
        public float lostTime;
    };

    List<TipItem> m_PopingObjs = new List<TipItem>();
    GameObject m_HideposObj;
    GameObject m_ItemMB;
    float m_ItemHeight;
    float m_StartY;
    float m_EndY;
    /// <summary>
    /// Guards against running two coUpdate loops at the same time; coUpdate sets it and clears it.
    /// </summary>
    bool m_CoroutineIsDoing = false;

    public wnd_poptip() : base("ui_poptip")
    {
        WndManage.Single.RegWnd(ResName, "UIRoot", DependPacks, 8999, 15, WndFadeMode.Alpha, WndAnimationMode.situ, 2, 0, 0, 0);
        Single = this;
        Show(1f);//一直隐藏跑脚本还是不够
    }

    public static wnd_poptip Single = null;

    protected override void OnLostInstance()
    {
    }

    /// <summary>
    /// Removes the first list entry holding this object, then destroys the object. A null value or
    /// a value that is not a GameObject is ignored.
    /// </summary>
    void OnDestroyItem(object param)
    {
        GameObject obj = param as GameObject;
        if (obj == null) return;
        for (int i = 0; i < m_PopingObjs.Count; ++i)
        {
            if (m_PopingObjs[i].obj == obj)
            {
                m_PopingObjs.RemoveAt(i);
                break;
            }
        }
        GameObject.DestroyImmediate(obj);
    }

    protected override void OnNewInstance()
    {
        m_ItemMB = m_instance.FindWidget("item");
        m_ItemMB.SetActive(false);
        m_HideposObj = m_instance.FindWidget("hidepos");
        m_HideposObj.SetActive(false);
        UIWidget w = m_ItemMB.GetComponent<UIWidget>();
        // Tips are stacked one item height apart, starting at the template's y. m_EndY is the y of
        // the hidden "hidepos" marker.
        m_ItemHeight = w.height;
        m_StartY = m_ItemMB.transform.localPosition.y;
        m_EndY = m_HideposObj.transform.localPosition.y;
    }

    public void PopMsg(string msg)
    {
        PopMsg(msg, Color.white);
    }

    //是否添加同样文字的提示框
    public bool IsSameItem(string msg)
    {
        // Only compares the first UILabel found in each tip. A match restarts that tip's wait, and
        // no second tip is added.
        bool issame = false;
        for (int i = 0; i < m_PopingObjs.Count; i++)
        {
            TipItem item = m_PopingObjs[i];
            UILabel label = item.obj.GetComponentInChildren<UILabel>();
            if (label == null) continue;
            if (label.text == msg)
            {
                issame = true;
                item.lostTime = 0;
                break;
            }
        }
        return issame;
    }

    public void PopMsg(string msg, Color color)
    {
        // The oldest tip, at index 0, gets the highest slot. For example, with start y 0, height
        // 40 and two tips, tip 0 is raised to at least 80 and tip 1 to at least 40. The new tip
        // then takes the template's position. Tips already above their slot are left where they
        // are.
        float newpos = m_StartY + m_PopingObjs.Count * m_ItemHeight;
        if (IsSameItem(msg)) return;
        for (int i = 0; i < m_PopingObjs.Count; i++)
        {
            GameObject obj = m_PopingObjs[i].obj;
            if (obj.transform.localPosition.y < newpos)
            {
                Vector3 np = obj.transform.localPosition;
                np.y = newpos;
                obj.transform.localPosition = np;
            }
            newpos = newpos - m_ItemHeight;
        }
        GameObject a = GameObjectExtension.InstantiateFromPreobj(m_ItemMB, m_ItemMB.transform.parent.gameObject);
        a.SetActive(true);
        TipItem item = new TipItem() { lostTime = 0, obj = a };
        m_PopingObjs.Add(item);
        string[] arr = { "Label" };
        GameObject subLabel = GameObjectExtension.FindChild(a.transform, arr).gameObject;
        UILabel label = subLabel.GetComponent<UILabel>();
        label.text = msg;
        //文字设置颜色
        label.color = color;
        UIRect aanR = a.GetComponent<UIRect>();
        // Clearing the anchor keeps the clone at the positions set here and by the tween, and
        // stops it following its anchor target.
        aanR.SetAnchor((GameObject)null);
        if (!m_CoroutineIsDoing)
            GameCoroutine.StartCoroutine(coUpdate());
    }

    //1.5秒以后启动移动及减少透明度
    IEnumerator coUpdate()
    {
        m_CoroutineIsDoing = true;
        while (m_PopingObjs.Count > 0)
        {
            float deltaTime = Time.deltaTime;
            for (int i = 0; i < m_PopingObjs.Count; i++)
            {
                m_PopingObjs[i].lostTime += deltaTime;
            }
            for (int i = 0; i < m_PopingObjs.Count; i++)
            {
                TipItem curr = m_PopingObjs[i];
                // The tween and timer are set up once, on the frame an item's wait time expires. The
                // duration comes from the current position.
                if (curr.lostTime < waitTime || curr.lostTime - deltaTime >= waitTime) continue;
                if (curr.obj == null) continue;
                GameObject itemObj = curr.obj;
                UIWidget w = itemObj.GetComponent<UIWidget>();
                Vector3 endPos = itemObj.transform.localPosition;
                endPos.y = m_EndY;
                Vector3 startPos = itemObj.transform.localPosition;
                // A tip already above m_EndY moves 10 units further up instead of down. Worked
                // case: start y 0 and m_EndY 300 give 300 / 150 = 2 seconds, and the tip is
                // destroyed 3 seconds after the tween starts.
                if (endPos.y < startPos.y) endPos.y = startPos.y + 10;
                float dura = (endPos.y - startPos.y) / movespeed;
                TweenPosition tp = itemObj.GetComponent<TweenPosition>();
                tp.from = startPos;
                tp.to = endPos;
                tp.duration = dura;
                tp.style = UITweener.Style.Once;
                tp.enabled = true;
                TweenAlpha ta = itemObj.GetComponent<TweenAlpha>();
                ta.from = w.alpha;
                ta.to = 0;
                ta.duration = dura;
                ta.style = UITweener.Style.Once;
                ta.enabled = true;
                // curr is declared inside the loop, so each timer destroys its own tip. The extra
                // second lets both tweens finish before the object is destroyed.
                new MonoEX.Timer(dura + 1).Play().OnComplete(() => { OnDestroyItem(curr.obj); });
            }
            yield return null;
        }
        m_CoroutineIsDoing = false;
    }
}
