using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A skinned model's bone tree for baking (MeshFrameAnimation): made from the model's root object,
/// each MFABone registers itself, and those with a mesh or a skinned mesh register as such too.
/// </summary>
public class MFASkeletalModel
{
    public readonly List<MFABone> Bones = new List<MFABone>();
    public readonly List<MFABone> Meshes = new List<MFABone>();
    public readonly List<MFABone> Skeletals = new List<MFABone>();
    public readonly MFABone Root;

    public MFASkeletalModel(GameObject root)
    {
        Root = new MFABone(this, root, null);
    }

    public void RegBone(MFABone bone)
    {
        Bones.Add(bone);
    }

    public void RegMesh(MFABone bone)
    {
        Meshes.Add(bone);
    }

    public void RegSkeletal(MFABone bone)
    {
        Skeletals.Add(bone);
    }
}
