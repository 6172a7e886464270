/*
 * Owns an array of key-frame meshes. Dispose destroys each mesh through Unity and then nulls the
 * array, so a second call returns at once.
 */
using UnityEngine;

/// <summary>
/// 帧信息
/// </summary>
public class MFAFrames : System.IDisposable
{
	/// <summary>
    /// 网格列表
	/// </summary>
    public Mesh[] KeyFrames;

    public void Dispose()
    {
        if (KeyFrames == null)
            return;
        for (int i = 0, count = KeyFrames.Length; i < count; ++i )
        {
            Mesh mesh = KeyFrames[i];
            GameObject.Destroy(mesh);
        }
        KeyFrames = null;
    }
}
