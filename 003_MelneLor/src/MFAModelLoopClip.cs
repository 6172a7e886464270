using UnityEngine;

/// <summary>
/// Holds only the two clip names; this component itself never plays or validates them.
/// </summary>
[AddComponentMenu("MeshFrameAnimation/MFAModelLoopClip")]
public class MFAModelLoopClip : MonoBehaviour
{
    /// <summary>
    /// 循环前的Clip
    /// </summary>
    public string BeforeClipName;
    /// <summary>
    /// 循环的Clip
    /// </summary>
    public string LoopClipName;
}
