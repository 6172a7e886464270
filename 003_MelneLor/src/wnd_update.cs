/*
 * Drives the update progress window "ui_update". The constructor registers the window with
 * WndManage and publishes itself as the static Single. OnNewInstance finds the slider and two
 * labels and shows initial text at progress 0.01. OnLostInstance clears those references, so SetJD
 * skips the missing widgets. SetJD caps progress at 1, writes it to the slider and the percent
 * label, and hides each widget whose ServerList tag is "0".
 */
using UnityEngine;

/// <summary>
/// 更新UI界面
/// </summary>
class wnd_update : wnd_base
{
    public const string ResName = "ui_update";
    public const string DependPacks = "rom_upd";
    

    public wnd_update() : base(ResName)
    {
        WndManage.Single.RegWnd(ResName, "UIRoot", DependPacks, 0, 15, WndFadeMode.Alpha, WndAnimationMode.situ, 1, 0, 0, 0);
        Single = this;
    }
    UISlider m_Slider = null;
    UILabel m_label = null;
    UILabel m_perlabel = null;
    public static wnd_update Single = null;
    protected override void OnLostInstance()
    {
        m_Slider = null; 
        m_label = null;
        m_perlabel = null;
    }

    protected override void OnNewInstance()
    {
        GameObject go = m_instance.FindWidget("ui_update_jd");
        m_Slider = go.GetComponent<UISlider>();
        m_label = m_instance.FindWidget("ui_update/Label").GetComponent<UILabel>();
        m_perlabel = m_instance.FindWidget("ui_update/percent").GetComponent<UILabel>();
        SetJD(WordConfig.GetText(27, 0, Boot.mTotalUnZipSize), 0.01f);
    }

    public void SetJD(string txt, float jd)
    {
        bool prot1 = true;
        bool prot2 = true;
        bool prot3 = true;
        // With no ServerList all three flags stay true, so every widget is shown.
        if (ServerList.Single != null)
        {
            if (ServerList.Single.GetPT_Tag(0) == "0")
            {
                prot1 = false;
            }
            if (ServerList.Single.GetPT_Tag(1) == "0")
            {
                prot2 = false;
            }
            if (ServerList.Single.GetPT_Tag(2) == "0")
            {
                prot3 = false;
            }
        }
        
        // Only the upper bound is clamped: 1.5 becomes 1, while negative values pass through.
        if (jd > 1)
            jd = 1;
        if (null != m_Slider)
        {
            m_Slider.value = jd;
            // The slider is hidden while progress is 0 or below, or when tag 0 is "0".
            m_Slider.gameObject.SetActive(jd>0&&prot1);
            m_Slider.ForceUpdate();
        }
        if (null != m_label)
        {
            m_label.text = txt;
            m_label.gameObject.SetActive(prot2);
        }
        if (null != m_label)
        {
            // Floor drops the fraction: 0.456 gives 45.6, which floors to 45 and displays "45%".
            m_perlabel.text = Mathf.Floor(jd * 100f) + "%";
            m_perlabel.gameObject.SetActive(prot3);
        }
    }
}
