/*
 * Edit-mode component holding an ID list, with an Export entry on its context menu.
 */
using UnityEngine;
[AddComponentMenu("MeshFrameAnimation/MFAExportList")]
[ExecuteInEditMode]
public class MFAExportList : MonoBehaviour
{
	/// <summary>
    /// 列表导出ID列表
	/// </summary>
	public int[] IDList;
    public MFAExportList()
    {
        
    }
	[ContextMenu("Export")]
	public void Export()
	{
	}
}
