/*
 * Scene component holding the curve used for the window scale-in.
 */
using UnityEngine;

/// <summary>
/// 窗口显示方式的配置
/// </summary>
[AddComponentMenu("QK/WndConfig")]
class WndConfig : MonoBehaviourSingleton<WndConfig> {
    public AnimationCurve WndScaleEnterCurve;
}
