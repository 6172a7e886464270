/*
 * Fades two optional NGUI widgets in or out as the sibling UIProgressBar's value crosses
 * thresholds: one shows at or below LessV, the other at or above GreaterV. Awake subscribes to the
 * bar's onChange and seeds the shown flags from each widget's active state, and Start and
 * ManualUpate run the same check. Show and Hide take a flag and a tweener by ref, so one pair of
 * methods drives both effects, replacing any running tween with an alpha tween over Duration.
 */
using DG.Tweening;
using UnityEngine;


/// <summary>
///  进度条特效
/// </summary>
[RequireComponent(typeof(UIProgressBar))]
[ExecuteInEditMode]
[AddComponentMenu("QK/UI/UIProgressBarTX")]
public class UIProgressBarTX : MonoBehaviour
{
    public float Duration = 0.1f;
    //大于等于v，就显示特效；否则隐藏
    public float GreaterV;
    public UIWidget GreaterEffect;
    //小于等于v，就显示特效；否则隐藏
    public float LessV;
    public UIWidget LessEffect;

    //是否正在显示
    private bool m_LessIsShow;
    private bool m_GreaterIsShow;

    private Tweener m_LessTweener;
    private Tweener m_GreaterTweener;

    private UIProgressBar m_ProgressBar;

    private void Awake()
    {
        m_ProgressBar = GetComponent<UIProgressBar>();
        EventDelegate.Add(m_ProgressBar.onChange, OnChange);

        if (LessEffect != null)
        {
            // Seeding from activeSelf lets Show and Hide skip a widget already in the wanted
            // state, so an inactive LessEffect starts false and the first Show activates it.
            m_LessIsShow = LessEffect.gameObject.activeSelf;
        }

        if (GreaterEffect != null)
        {
            m_GreaterIsShow = GreaterEffect.gameObject.activeSelf;
        }
    }

    void Start()
    {
        OnChange();
    }

	void OnChange()
	{
	    if (LessEffect != null)
	    {
	        // Both checks are inclusive, so if LessV is at least GreaterV, a value between them
	        // shows both effects.
	        if (m_ProgressBar.value <= LessV)
	        {
	            Show(ref m_LessTweener, ref m_LessIsShow, LessEffect);
	        }
	        else
	        {
	            Hide(ref m_LessTweener, ref  m_LessIsShow, LessEffect);
	        }
	    }

	    if (GreaterEffect != null)
	    {
	        if (m_ProgressBar.value >= GreaterV)
	        {
                Show(ref m_GreaterTweener, ref m_GreaterIsShow, GreaterEffect);
	        }
	        else
	        {
                Hide(ref m_GreaterTweener, ref m_GreaterIsShow, GreaterEffect);
	        }
	    }
	}

    //手动设置m_LessIsShow，m_GreaterIsShow值
    public void ManualUpate()
    {
        if (LessEffect != null)
        {
            // This re-reads the flags after outside code has toggled the widgets, since Show and
            // Hide return early on a stale flag.
            m_LessIsShow = LessEffect.gameObject.activeSelf;
        }

        if (GreaterEffect != null)
        {
            m_GreaterIsShow = GreaterEffect.gameObject.activeSelf;
        }

        OnChange();
    }

    void OnDestroy()
    {
        if (m_LessTweener != null && m_LessTweener.IsActive())
        {
            m_LessTweener.Kill();
        }

        if (m_GreaterTweener != null && m_GreaterTweener.IsActive())
        {
            m_GreaterTweener.Kill();
        }
    }

    void Show(ref Tweener tweener, ref bool isShow,  UIWidget effectObj)
    {
        if (isShow)
        {
            return;
        }

        isShow = true;

        // Killing a running fade-out here also fires its OnKill, which deactivates the object just
        // before the next line reactivates it.
        if (tweener != null && tweener.IsActive())
        {
            tweener.Kill();
        }

        effectObj.gameObject.SetActive(true);
        tweener = DOTween.To(() => effectObj.alpha, v => effectObj.alpha = v, 1, Duration).SetAutoKill();

    }

    void Hide(ref Tweener tweener, ref bool isShow,  UIWidget effectObj)
    {
        if (!isShow)
        {
            return;
        }

        isShow = false;

        if (tweener != null && tweener.IsActive())
        {
            tweener.Kill();
        }

        // The object is deactivated only when this tween is killed, either by auto-kill on
        // completion or by a later Show.
        tweener = DOTween.To(() => effectObj.alpha, v => effectObj.alpha = v, 0, Duration).SetAutoKill().OnKill(() =>
        {
            effectObj.gameObject.SetActive(false);
        }); 
    }

}
