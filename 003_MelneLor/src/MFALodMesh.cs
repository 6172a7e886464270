using UnityEngine;
/// <summary>
/// 网格等级基础数据
/// </summary>
public class MFALodMesh : MonoBehaviour 
{
    /// <summary>
    /// 网格名字
    /// </summary>
    public string MeshName;
    /// <summary>
    /// 纹理名字
    /// </summary>
    public string TextureName;
    /// <summary>
    /// 网格等级
    /// </summary>
    public float Lod;
}
