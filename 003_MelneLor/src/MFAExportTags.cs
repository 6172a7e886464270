/*
 * Edit-mode component, listed under the MeshFrameAnimation add-component menu, that holds a list
 * of tag strings.
 */
using UnityEngine;
[AddComponentMenu("MeshFrameAnimation/MFAExportTags")]
[ExecuteInEditMode]
public class MFAExportTags : MonoBehaviour
{
    /// <summary>
    /// 过滤Tag列表
    /// </summary>
    public string[] FilterTagList;

    public MFAExportTags()
    {
        
    }
}
