/*
 * Finds a GameObject by path and restarts its Animator's current clip on layer 0 from time zero.
 * It logs a warning and stops when the object, the Animator or a current clip is missing.
 */
using UnityEngine;
using QKSDKUtils;

[AddComponentMenu("QK/Animation/AnimationController")]
public class AnimationController : MonoBehaviour
{
    private void Play(string gameObjectPath)
    {
        GameObject targetGO = GameObject.Find(gameObjectPath);
        if (targetGO == null)
        {
            Debug.LogWarning("动画控制器未找到游戏物体 路径:" + gameObjectPath);
            return;
        }

        Animator animator = targetGO.GetComponent<Animator>();
        if (animator == null)
        {
            Debug.LogWarning("动画控制器未找到动画组件 路径:" + gameObjectPath);
            return;
        }

        // The Animator is enabled before its clip info is read, since a disabled Animator may
        // report no current clip.
        animator.enabled = true;
        AnimatorClipInfo[] infos = animator.GetCurrentAnimatorClipInfo(0);

        if (infos == null || infos.Length < 1)
        {
            Debug.LogWarning("动画控制器缺少剪辑 路径:" + gameObjectPath);
            return;
        }

        string animClipName = infos[0].clip.name;
        animator.PlayInFixedTime(animClipName, 0, 0f);
    }
}
