/*
 * Builds a bone tree that mirrors a GameObject hierarchy and registers each node with an
 * MFASkeletalModel. The constructor recurses depth first, so parents are registered before their
 * children. TransformMX composes local transforms up the parent chain.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// MeshFrameAnimation骨 动画骨架
/// </summary>
public class MFABone
{
    //父骨
    private MFABone m_Parent;
	/// <summary>
    /// 当前骨骼挂接的对象
	/// </summary>
	private GameObject m_GameObj;
	/// <summary>
    /// 骨的子列表
	/// </summary>
	private List<MFABone> m_Child = MemoryManage.Create<List<MFABone>>(new List<MFABone>());

    /// <summary>
    /// A node with both a MeshRenderer and a SkinnedMeshRenderer is registered both ways, and every
    /// node is also registered as a bone before its children are built.
    /// </summary>
    public MFABone(MFASkeletalModel model, GameObject obj, MFABone parent)
    {
        m_GameObj = obj;
        m_Parent = parent;
        
        MeshRenderer mesh = m_GameObj.GetComponent<MeshRenderer>();
        if(mesh != null)
            model.RegMesh(this);

        SkinnedMeshRenderer Skel = m_GameObj.GetComponent<SkinnedMeshRenderer>();
        if (Skel != null)
            model.RegSkeletal(this);

        model.RegBone(this);

        int childNumb =  m_GameObj.transform.childCount;
        for (int i = 0; i < childNumb; ++i)
        {
            GameObject child = m_GameObj.transform.GetChild(i).gameObject;
            m_Child.Add(MemoryManage.Create<MFABone>(new MFABone(model, child, this)));
        }
    }

    /// <summary>
    /// Recomputed on each read as the parent's matrix times this local TRS. Example: a parent at
    /// (1,0,0) and a child at (0,2,0), with no rotation or scale, give a translation of (1,2,0).
    /// </summary>
    public Matrix4x4 TransformMX
    {
        get 
        {
            Matrix4x4 mx = MemoryManage.Create<Matrix4x4>(default(Matrix4x4));
            var tf = m_GameObj.transform;
            mx.SetTRS(tf.localPosition, tf.localRotation, tf.localScale);
            if (m_Parent != null)
            {
                return m_Parent.TransformMX * mx;
            }
            return mx;
        }
    }

    public MFABone Parent
    {
        get { return m_Parent; }
    }

    /// <summary>
    /// 当前骨骼挂接的对象
    /// </summary>
    public GameObject gameObject
    {
        get { return m_GameObj; }
    }
}
