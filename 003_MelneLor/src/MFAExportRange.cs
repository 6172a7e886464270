/*
 * Edit-mode component holding a begin ID and an end ID, both defaulting to 1, with an Export entry
 * on its context menu.
 */
using UnityEngine;
[AddComponentMenu("MeshFrameAnimation/MFAExportRange")]
[ExecuteInEditMode]
public class MFAExportRange : MonoBehaviour
{
    /// <summary>
    /// 范围ID开始
    /// </summary>
    public int BeginID = 1;
    /// <summary>
    /// 范围ID结束
    /// </summary>
    public int EndID = 1;
    public MFAExportRange()
    {
        
    }
	[ContextMenu("Export")]
	public void Export()
	{
	}
}
