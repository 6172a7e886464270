using UnityEngine;

/// <summary>
/// Holds the object's Animator on the first frame of state m_animName (BackToStart) until it is told
/// to play it from there (ToStartPlay); isWait is true while it holds.
/// </summary>
public class QK3AnimatorCtrl : MonoBehaviour
{
    public bool isWait = false;
    public string m_animName;

    public void BackToStart()
    {
        Animator animator = GetComponent<Animator>();
        if (animator == null) return;
        animator.Play(m_animName, 0, 0f);
        animator.speed = 0f;
        isWait = true;
    }

    public void ToStartPlay()
    {
        Animator animator = GetComponent<Animator>();
        if (animator == null) return;
        animator.Play(m_animName, 0, 0f);
        animator.speed = 1f;
        isWait = false;
    }
}
