/*
 * Drives a tutorial mask that lifts one button above it. MoveButtonToPanel reparents the button
 * under this object and leaves a hidden placeholder at its old parent and position. Update keeps
 * the button on the placeholder's world position, and guideButtonClick, called by the click or by
 * ClearButton, puts it back. SetLessonBtnToUICamra instead leaves the button in place, raises its
 * UIPanel depth and sets static UICamera fields, which LessonButtonClick undoes. UpPanelDepth and
 * DownPanelDepth shift the UIPanel depths under a chosen object by 3000 and back. Each placing
 * call first releases the button held before.
 */
using UnityEngine;

public class MaskGuide : MonoBehaviour
{
    public string newbiePanelName = "maskbg";
    /// <summary>
    /// Child named newbiePanelName, looked up and hidden in Start; Show toggles it afterwards.
    /// </summary>
    private Transform newbiePanel = null;

    GameObject guideButton = null;
    public GameObject GuideButton
    {
        get { return guideButton; }
    }

    /// <summary>
    /// The parent the button had before it was moved under the mask; release restores it, and when
    /// it is null the button is destroyed instead.
    /// </summary>
    Transform buttonParent = null;
    GameObject guidePanel = null;
    UIPanel[] panelArray = null;


    GameObject m_tempObj;
    GameObject tempObj
    {
        get
        {
            if(m_tempObj == null)
            {
                m_tempObj = MemoryManage.Create<GameObject> (new GameObject());
                m_tempObj.SetActive(false);
            }
            return m_tempObj;
        }
    }

    void Awake()
    {
        m_tempObj = MemoryManage.Create<GameObject> (new GameObject());
        m_tempObj.SetActive(false);
    }
    void Start()
    {
        newbiePanel = this.transform.Find(newbiePanelName);
        this.newbiePanel.gameObject.SetActive(false);
    }
    void Update()
    {
        // Lesson buttons stay in their own parent, so only reparented buttons are made to follow
        // the placeholder.
        if (m_tempObj != null && guideButton != null && !m_isLessonBtn)
        {
            guideButton.transform.position = tempObj.transform.position;
        }
    }
    public void Show(bool isShow)
    {
        if (this.newbiePanel != null)
        {
            this.newbiePanel.gameObject.SetActive(isShow);
        }
    }
    public void MoveButtonToPanel(GameObject btnlocation, Vector3 pos, bool isFixed = false, bool isClickFinish = true)
    {
        // Releases any button already held, restoring its parent, position and click handler
        // before the new one is taken.
        guideButtonClick(null);
        guideButton = btnlocation;
        if (guideButton != null)
        {
            // The placeholder takes the button's old parent and local position. With isFixed it
            // goes to pos instead, and because Update copies its world position, the button then
            // shows at pos in the old parent's space.
            if (buttonParent == null || guideButton.transform.parent != this.transform)
            {
                tempObj.transform.parent = guideButton.transform.parent;
                tempObj.transform.localScale = Vector3.one;
                tempObj.transform.localPosition = guideButton.transform.localPosition;
                buttonParent = guideButton.transform.parent;

                if(isFixed)
                {
                    tempObj.transform.localPosition = pos;
                }
            }
            guideButton.transform.parent = this.transform;
            if (isClickFinish)
            {
                // With isClickFinish, the button's own click releases it through guideButtonClick;
                // otherwise ClearButton, a direct guideButtonClick or a later placing call does.
                UIEventListener.Get(guideButton).onClick += guideButtonClick;
            }

            // NGUI widgets under both the placeholder and the mask are told their parent changed,
            // so they look up their panel again after the move.
            var widgets = tempObj.GetComponentsInChildren<UIWidget>();
            if (widgets != null)
            {
                for(int i = 0; i < widgets.Length; i++)
                {
                    if(widgets[i] != null)
                        widgets[i].ParentHasChanged();
                }
            }
            var tWidgets = this.gameObject.GetComponentsInChildren<UIWidget>();
            if (tWidgets != null)
            {
                for (int i = 0; i < tWidgets.Length; i++)
                {
                    if (tWidgets[i] != null)
                        tWidgets[i].ParentHasChanged();
                }
            }
        }
    }

    public void guideButtonClick(GameObject btnobj)
    {
        // While a lesson button is held, every release goes through LessonButtonClick instead.
        if (m_isLessonBtn)
        {
            LessonButtonClick(btnobj);
            return;
        }
        if (guideButton != null)
        {
            guideButton.transform.parent = buttonParent;
            UIEventListener.Get(guideButton).onClick -= guideButtonClick;
            // The world position comes from the placeholder, which is still in the old parent, so
            // a button placed with isFixed stays at pos after release.
            guideButton.transform.position = tempObj.transform.position;

            if (buttonParent == null)
            {
                DestroyImmediate(guideButton);
                guideButton = null;
            }
            else
            {
                var widgets = guideButton.GetComponentsInChildren<UIWidget>();
                if (widgets != null)
                {
                    for (int i = 0; i < widgets.Length; i++)
                    {
                        if (widgets[i] != null)
                            widgets[i].ParentHasChanged();
                    }
                }
                var tWidgets = this.gameObject.GetComponentsInChildren<UIWidget>();
                if (tWidgets != null)
                {
                    for (int i = 0; i < tWidgets.Length; i++)
                    {
                        if (tWidgets[i] != null)
                            tWidgets[i].ParentHasChanged();
                    }
                }
                guideButton = null;
                buttonParent = null;
            }
        }
    }

    UIPanel m_btnPanel;

    /// <summary>
    /// Depth the button's own UIPanel had before it was raised; -1 when SetLessonBtnToUICamra added
    /// the panel itself.
    /// </summary>
    int m_oldDepth = -1;
    bool m_isLessonBtn = false;
    /// <summary>
    /// 放到跳转的按钮上面
    /// </summary>
    /// <param name="btnlocation"></param>
    /// <param name="pos"></param>
    /// <param name="isFixed"></param>
    /// <param name="isClickFinish"></param>
    public void SetLessonBtnToUICamra(GameObject btnlocation, Vector3 pos, bool isFixed = false, bool isClickFinish = true)
    {
        guideButtonClick(null);
        guideButton = btnlocation;
        if (guideButton != null)
        {
            // Points static UICamera fields at this button and the method name OnClick;
            // LessonButtonClick clears them again.
            UICamera.SpecialObj = guideButton;
            UICamera.FunName = "OnClick";
            m_isLessonBtn = true;

            UIPanel tPanel = guideButton.GetComponent<UIPanel>();
            m_btnPanel = null;
            m_oldDepth = -1;
            // A button without a UIPanel gets one at depth 7020, and that panel is destroyed on
            // release. An existing panel at depth 50 is raised to 7020 and set back to 50. The
            // button must also have a UIWidget, which the next step uses.
            if (tPanel == null)
            {
                m_btnPanel = guideButton.AddComponent<UIPanel>();
                m_btnPanel.depth = 7020;
            }
            else
            {
                m_oldDepth = tPanel.depth;
                tPanel.depth = 7020;
            }
            guideButton.GetComponent<UIWidget>().ParentHasChanged();

            if (isClickFinish)
            {
                UIEventListener.Get(guideButton).onClick += guideButtonClick;
            }

            var widgets = tempObj.GetComponentsInChildren<UIWidget>();
            if (widgets != null)
            {
                for (int i = 0; i < widgets.Length; i++)
                {
                    if (widgets[i] != null)
                        widgets[i].ParentHasChanged();
                }
            }
            var tWidgets = this.gameObject.GetComponentsInChildren<UIWidget>();
            if (tWidgets != null)
            {
                for (int i = 0; i < tWidgets.Length; i++)
                {
                    if (tWidgets[i] != null)
                        tWidgets[i].ParentHasChanged();
                }
            }
        }
    }

    public void LessonButtonClick(GameObject btnobj)
    {
        UICamera.SpecialObj = null;
        UICamera.FunName = string.Empty;
        m_isLessonBtn = false;
        if (guideButton != null)
        {
            UIEventListener.Get(guideButton).onClick -= guideButtonClick;
            // m_btnPanel is set only when the panel was added here, and that decides between
            // destroying the panel and restoring the saved depth.
            UIPanel tPanel = guideButton.GetComponent<UIPanel>();
            if (tPanel != null)
            {
                if (m_btnPanel == null)
                {
                    tPanel.depth = m_oldDepth;
                }
                else if (m_btnPanel != null)
                {
                    DestroyImmediate(m_btnPanel);
                }
            }
            m_btnPanel = null;
            m_oldDepth = -1;

            var widgets = guideButton.GetComponentsInChildren<UIWidget>();
            if (widgets != null)
            {
                for (int i = 0; i < widgets.Length; i++)
                {
                    if (widgets[i] != null)
                        widgets[i].ParentHasChanged();
                }
            }
            var tWidgets = this.gameObject.GetComponentsInChildren<UIWidget>();
            if (tWidgets != null)
            {
                for (int i = 0; i < tWidgets.Length; i++)
                {
                    if (tWidgets[i] != null)
                        tWidgets[i].ParentHasChanged();
                }
            }
            guideButton = null;
        }

    }

    public void UpPanelDepth(GameObject gPanel)
    {
        DownPanelDepth();
        guidePanel = gPanel;
        if (guidePanel != null)
        {
            panelArray = guidePanel.GetComponentsInChildren<UIPanel>();
            // Raises child panels by 3000 in GetComponentsInChildren order and stops at the first
            // one already above 2999, cutting panelArray down to the panels raised: depths 10, 20
            // and 3005 become 3010 and 3020, with two entries kept.
            for (int i = 0; i < panelArray.Length; i++)
            {
                if (panelArray[i].depth > 2999)
                {
                    System.Array.Resize(ref panelArray, i);
                    return;
                }
                panelArray[i].depth += 3000;
            }
        }
    }

    public void DownPanelDepth()
    {
        if (guidePanel != null)
        {
            for (int i = 0; i < panelArray.Length; i++)
            {
                // Lowers each stored panel by 3000 and stops at the first one below 2999;
                // guidePanel and panelArray are cleared only after a full pass.
                if (panelArray[i].depth < 2999)
                {
                    return;
                }
                panelArray[i].depth -= 3000;
            }
            guidePanel = null;
            panelArray = null;
        }
    }

    /// <summary>
    /// 设置蒙版区域
    /// </summary>
    /// <param name="go"></param>
    /// <param name="isClickFinish"></param>
    public void SetTarget(GameObject go, bool isClickFinish)
    {
        if (go != null)
        {
            MoveButtonToPanel(go, Vector3.zero, false, isClickFinish);
        }
    }

    public void SetPanelDepth(GameObject go, bool isUp)
    {
        if (go != null && go.transform.parent != null)
        {
            // Raises the panels only when the object's parent has a UIPanel and isUp is set; every
            // other case, including a null object, lowers the panels raised earlier.
            var panel = go.transform.parent.gameObject.GetComponent<UIPanel>();
            if (panel != null && isUp)
            {
                UpPanelDepth(go.transform.parent.gameObject);
            }
            else
            {
                DownPanelDepth();
            }
        }
        else
        {
            DownPanelDepth();
        }

    }

    /// <summary>
    /// 清楚蒙版上的按钮
    /// </summary>
    public void ClearButton()
    {
        guideButtonClick(null);
    }

}
