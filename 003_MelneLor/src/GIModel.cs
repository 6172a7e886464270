/*
 * Parses a model from a pack's binary .bytes entry into a Unity Mesh plus named animation clips,
 * then loads the matching "_anim" texture from the same pack. The constructor reads every field in
 * stream order, so a change to the file layout must be mirrored step for step here. Clips are
 * looked up by the hash of their name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

//读取gxm模型文件
internal class GIModel : IDisposable
{
    public readonly byte Version;
    public readonly float Scale;
    public readonly short VertexCount;
    public Mesh Mesh;
    public readonly GIAnimationClip[] Clips;
    public Texture2D AnimationTexture;
    public readonly int FramePixCount;

    /// <summary>
    /// Stream layout: version byte, scale float, int16 vertex count, six floats of bounds center
    /// and size, a UV pair per vertex, an int16 index count with that many uint16 indices, an int16
    /// frame total, a clip count byte, and per clip a length-prefixed name, float interval, int16
    /// count and that many int16 frame numbers.
    /// </summary>
    public GIModel(string packName, string modelName)
    {
        var pack = Packet.GetPacket(packName);
        var mfabytes = pack.LoadBytes(modelName + ".bytes");
        var mfamodel = MemoryManage.Create(new MFAModel());

        using (MemoryStream stream = MemoryManage.Create(new MemoryStream(mfabytes)))
        using (var reader = new BinaryReader(stream))
        {
            this.Version = reader.ReadByte();
            this.Scale = reader.ReadSingle();
            this.VertexCount = reader.ReadInt16();
            var center = new Vector3();
            var size = new Vector3();
            center.x = reader.ReadSingle();
            center.y = reader.ReadSingle();
            center.z = reader.ReadSingle();
            size.x = reader.ReadSingle();
            size.y = reader.ReadSingle();
            size.z = reader.ReadSingle();
            var uvs = new Vector2[this.VertexCount];
            for (var i = 0; i < this.VertexCount; i++)
            {
                uvs[i] = new Vector2(reader.ReadSingle(), reader.ReadSingle());
            }
            int triangleCount = reader.ReadInt16();
            var tris = new int[triangleCount];
            for (var i = 0; i < triangleCount; i++)
            {
                tris[i] = reader.ReadUInt16();
            }

            this.Mesh = new Mesh();

            // Positions all stay at zero; uv2 instead gives each vertex its own index in x, e.g.
            // vertex 5 gets (5, 0).
            var pv = new Vector3[this.VertexCount];

            for (var i = 0; i < this.VertexCount; i++)
            {
                pv[i] = Vector3.zero;
            }
            this.Mesh.vertices = pv;
            this.Mesh.uv = uvs;
            var uv2 = new Vector2[this.VertexCount];
            for (var i = 0; i < this.VertexCount; i++)
            {
                uv2[i] = new Vector2(i, 0);
            }
            this.Mesh.uv2 = uv2;
            this.Mesh.triangles = tris;
            // Set after the vertices because assigning vertices makes Unity recompute bounds,
            // which for all-zero positions would be a zero-size box at the origin.
            this.Mesh.bounds = new Bounds(center, size);

            short frameCount = reader.ReadInt16();
            byte clipCount = reader.ReadByte();
            var clips = new List<GIAnimationClip>();
            for (var i = 0; i < clipCount; i++)
            {
                var clip = new GIAnimationClip();
                clip.Name = reader.ReadString();
                clip.FrameInterval = reader.ReadSingle();
                // Lookup is by this hash alone, so FindClip returns the first clip whose name hash
                // matches.
                clip.HashName = clip.Name.GetHashCode();
                short frames = reader.ReadInt16();
                var seqFrames = new short[frames];
                for (var j = 0; j < frames; j++)
                {
                    seqFrames[j] = reader.ReadInt16();
                }
                clip.Frames = seqFrames;
                clips.Add(clip);
            }
            this.Clips = clips.ToArray();
        }

        AnimationTexture = pack.LoadTexture(modelName + "_anim") as Texture2D;
        // 1.5 pixels per vertex, rounded up: 100 vertices give 150, 101 give 152. GIRender
        // multiplies this by a frame number to get that frame's pixel offset.
        FramePixCount = (int)Math.Ceiling(this.VertexCount * 1.5f);
    }

    public GIAnimationClip FindClip(string name)
    {
        return this.FindClip(name.GetHashCode());
    }

    public GIAnimationClip FindClip(int hashname)
    {
        int clipCount = this.Clips.Length;
        for (var i = 0; i < clipCount; i++)
        {
            var clip = this.Clips[i];
            if (clip.HashName == hashname)
            {
                return clip;
            }
        }
        return null;
    }
    public void Dispose()
    {
        // The texture reference is only cleared, while the mesh built in the constructor is
        // destroyed; Object.Destroy takes effect at the end of the frame.
        if (this.AnimationTexture != null)
        {
            this.AnimationTexture = null;
        }
        if (this.Mesh != null)
        {
            UnityEngine.Object.Destroy(this.Mesh);
            this.Mesh = null;
        }
    }
}
