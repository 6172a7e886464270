/*
 * Shows a modal message box with a title, a message and up to two buttons, and reports the user's
 * choice through a callback. ShowMsgBox waits in a coroutine until any box already on screen is
 * gone, stores the texts and callback in fields, and shows the window. OnShowfinish copies those
 * fields into the labels and wires the buttons. Each button plays the closing tween, calls the
 * callback with 1 or 2, then hides the window. The static Show wraps a Lua function so that Lua
 * scripts can receive the result.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class wnd_MsgBox : wnd_base
{
    public const string ResName = "ui_msgbox";
    public const string DependPacks = "rom_share";
    UILabel lable1;
    UILabel lable2;
    /// <summary>
    /// Callback for the current box, replaced on every show; it may be null, and CallCloseEvt then
    /// does nothing.
    /// </summary>
    OnMsgBoxClose m_OnClose;
    string m_msg;
    string m_btn1_text;
    string m_btn2_text;
    string m_Title;
    /// <summary>
    /// Set only by SetTitle; when true, the back button reports 2 instead of 1.
    /// </summary>
    bool m_Flag = false;

    public wnd_MsgBox() : base("ui_msgbox")
    {
        // Each construction registers the window and overwrites Single, so the last instance built
        // is the one the static Show and Hide use.
        WndManage.Single.RegWnd(ResName, "UIRoot", DependPacks, 10200, 15, WndFadeMode.Alpha, WndAnimationMode.situ, 2, 0, 14, 15);
        Single = this;
    }

    public static wnd_MsgBox Single = null;

    protected override void OnLostInstance()
    {
        lable1 = null;
        lable2 = null;
    }

    protected override void OnNewInstance()
    {
    }

    /// <summary>
    /// Runs after the texts have been stored by _ShowMsgBox, and fills every label from those
    /// fields. The title comes from m_Title, which only SetTitle changes, so it carries over to
    /// later boxes unless SetTitle is called again.
    /// </summary>
    protected override void OnShowfinish()
    {
        GameObject lable1Obj = m_instance.FindWidget("btLabel1");
        GameObject lable2Obj = m_instance.FindWidget("btLabel2");
        GameObject backObj = m_instance.FindWidget("back_btn");
        GameObject bt1 = m_instance.FindWidget("btn1");
        GameObject bt2 = m_instance.FindWidget("btn2");
        GameObject msgObj = m_instance.FindWidget("msg");
        lable1 = lable1Obj.GetComponent<UILabel>();
        lable2 = lable2Obj.GetComponent<UILabel>();
        UILabel msg = msgObj.GetComponent<UILabel>();
        GameObject GtitleObj = m_instance.FindWidget("title_bg/txt");
        UILabel title = GtitleObj.GetComponent<UILabel>();
        title.text = m_Title;
        UIEventListener backEvt = UIEventListener.Get(backObj);
        backEvt.onClick = OnBtn3Click;
        UIEventListener evt1 = UIEventListener.Get(bt1);
        evt1.onClick = OnBtn1Click;
        UIEventListener evt2 = UIEventListener.Get(bt2);
        evt2.onClick = OnBtn2Click;
        lable1.text = m_btn1_text;
        lable2.text = m_btn2_text;
        msg.text = m_msg;
        // A null or empty first-button text hides that button and centres the second at x 0;
        // otherwise the second sits at x 240 beside the first.
        if (string.IsNullOrEmpty(m_btn1_text))
        {
            //第二位置需要重新设置坐标
            bt1.SetActive(false);
            bt2.transform.localPosition = new Vector3(0, -90, 0);
        }
        else
        {
            bt1.SetActive(true);
            bt2.transform.localPosition = new Vector3(240, -90, 0);
        }
        UITweenEnable(true);
    }

    /// <summary>
    /// The "bg" widget must carry at least two UITweeners: the first plays on open and the second
    /// on close. Each is reset before it plays, so it starts from its beginning every time.
    /// </summary>
    void UITweenEnable(bool _isEnable)
    {
        if (m_instance == null) return;
        GameObject messageBoxBg = m_instance.FindWidget("bg");
        UITweener[] childUITweener = messageBoxBg.GetComponents<UITweener>();
        UITweener messageBoxBgUITween = _isEnable == true ? (UITweener)childUITweener[0] : (UITweener)childUITweener[1];
        messageBoxBgUITween.ResetToBeginning();
        messageBoxBgUITween.PlayForward();
    }

    void OnBtn1Click(GameObject obj)
    {
        UITweenEnable(false);
        // The callback runs before the hide starts, so it sees the box still marked visible.
        CallCloseEvt(1);
        this.Hide(0.5f);
        Single.m_instance.Hide(0.5f);
    }

    void OnBtn3Click(GameObject obj)
    {
        UITweenEnable(false);
        if (m_Flag)
        {
            //防沉迷 点击退出游戏和X按钮都是退出游戏
            CallCloseEvt(2);
        }
        else
        {
            CallCloseEvt(1);
        }
        this.Hide(0.5f);
        Single.m_instance.Hide(0.5f);
    }

    void OnBtn2Click(GameObject obj)
    {
        UITweenEnable(false);
        CallCloseEvt(2);
        this.Hide(0.5f);
        Single.m_instance.Hide(0.5f);
    }

    void CallCloseEvt(int result)
    {
        if (m_OnClose != null)
        {
            m_OnClose(result);
        }
    }

    public void SetTitle(string _Str)
    {
        m_Title = _Str;
        if (MonoEX.Singleton<SData_Id2String>.Single == null)
        {
            m_Flag = false;
        }
        else
        {
            if (_Str == MonoEX.Singleton<SData_Id2String>.Single.Get(90083)) //提示
            {
                m_Flag = true;
            }
            else
            {
                m_Flag = false;
            }
        }
    }

    public void ShowMsgBox(string msg, string btn1_text, string btn2_text, OnMsgBoxClose onClose)
    {
        GameCoroutine.StartCoroutine(_ShowMsgBox(msg, btn1_text, btn2_text, onClose));
    }

    /// <summary>
    /// Waiting while m_isVisible is true queues a new box behind the one on screen instead of
    /// overwriting its texts.
    /// </summary>
    IEnumerator _ShowMsgBox(string msg, string btn1_text, string btn2_text, OnMsgBoxClose onClose)
    {
        while (m_isVisible)
        {
            yield return null;
        }
        m_OnClose = onClose;
        m_msg = msg;
        m_btn1_text = btn1_text;
        m_btn2_text = btn2_text;
        this.Show(0.5f);
    }

    public delegate void OnMsgBoxClose(int result);

    /// <summary>
    /// Result 1 or 2 reaches the Lua function through a one-shot QKEvent. The event is disposed by
    /// the using block right after the first call.
    /// </summary>
    public static void Show(string msg, string btn1_text, string btn2_text, object t, LuaInterface.LuaFunction fun)
    {
        LuaEventCallback cb = new LuaEventCallback();
        cb.Init(t, fun);
        QKEvent evt = new QKEvent();
        evt.AddCallback(cb);
        Single.ShowMsgBox(msg, btn1_text, btn2_text, (int r) =>
        {
            if (evt != null)
            {
                using (evt)
                {
                    evt.Call(r);
                }
            }
        });
    }

    public static void Hide()
    {
        Single.Hide(0f);
    }
}
