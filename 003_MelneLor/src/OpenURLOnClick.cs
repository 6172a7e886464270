/*
 * Turns clicks on an NGUI label's link text into a shared event: each click looks up the URL under
 * the last touch position and passes it to a static QKEvent, which other code gets through
 * EvtLFun.
 */
using UnityEngine;

public class OpenURLOnClick : MonoBehaviour {
    public UILabel lbl;

    private static QKEvent evt_LessonEvent = MemoryManage.Create<QKEvent>(new QKEvent());

    // Use this for initialization
    void Start () {
        lbl = this.GetComponent<UILabel>();
    }

    public void RefreshLabel()
    {
        lbl = this.GetComponent<UILabel>();
    }

    void OnClick()
    {
        // lbl is fetched lazily, so a click still works if Start has not run yet.
        if (lbl == null)
        {
            lbl = this.GetComponent<UILabel>();
        }

        if (lbl != null)
        {
            string url = lbl.GetUrlAtPosition(UICamera.lastWorldPosition);
            // A click that misses every link gives a null or empty URL and fires nothing.
            if (!string.IsNullOrEmpty(url))
            {
                OnLessonEvent(url);
            }
        }

    }

    public static void OnLessonEvent(string result)
    {
        if (evt_LessonEvent != null)
        {
            evt_LessonEvent.Call(result);
        }
    }

    /// <summary>
    /// 获取事件---框架用它做事件初始化
    /// </summary>
    /// <returns></returns>
    public static QKEvent EvtLFun()
    {
        // EvtLFun recreates the event if it was cleared, so callers never receive null.
        if (evt_LessonEvent == null)
        {
            evt_LessonEvent = MemoryManage.Create<QKEvent>(new QKEvent());
        }
        return evt_LessonEvent;
    }
}
