/*
 * Holds a mesh frame animation: key frame meshes that share frame 0's UVs and triangles, plus
 * named clips that list frame indices. Serialize writes a header, the UVs, the triangles, every
 * frame's positions and the clips to a stream, and Deserialize reads that layout back into one
 * Mesh per frame, indexing clips by name and by name hash. BakingToTexture writes a narrower
 * header with bounds to a stream and packs every frame's positions as 16-bit values into a
 * point-filtered texture. Both exporters use CheckVertexFormat to choose a scale divisor, and
 * Clear resets everything before each load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Rendering;

public class MFAModel:IDisposable
{
    /// <summary>
    /// Null until Deserialize runs or a caller assigns it; Clear disposes it and sets it back to
    /// null.
    /// </summary>
    public MFAFrames                   m_Frames;
    /// <summary>
    /// Both exporters write clips only from this map, so a clip added only to the hash map is not
    /// saved.
    /// </summary>
    public Dictionary<string, MFAClip> m_ClipsIndexByName     = MemoryManage.Create<Dictionary<string, MFAClip>>(new Dictionary<string, MFAClip>());
    /// <summary>
    /// Keyed by the clip name's GetHashCode; Deserialize fills both maps with Add, so a duplicate
    /// name or key throws ArgumentException.
    /// </summary>
    public Dictionary<int, MFAClip>    m_ClipsIndexByHashName = MemoryManage.Create<Dictionary<int, MFAClip>>(new Dictionary<int, MFAClip>());

    /// <summary>
    /// -1 means the model has no clips.
    /// </summary>
    private int m_DefaultHashClipName = -1;
    public int DefaultHashClipName { get { return m_DefaultHashClipName; } }
    /// <summary>
    /// Returns null instead of throwing when the hash is unknown.
    /// </summary>
    public MFAClip GetClip(int hashName)
    {
        if(m_ClipsIndexByHashName.ContainsKey(hashName))
        {
            return m_ClipsIndexByHashName[hashName];
        }
        return null;
    }

    /// <summary>
    /// Throws when index is outside KeyFrames or when no frames are loaded.
    /// </summary>
    public Mesh GetFrame(int index)
    {
        return m_Frames.KeyFrames[index];
    }
    /// <summary>
    /// The value is the format byte written after the version; Deserialize reads any byte other
    /// than Float as shorts.
    /// </summary>
    private enum VertexFormat
    {
        Short=1,
        Float=2,
    }
    /// <summary>
    /// Returns the largest absolute coordinate on any axis of any key frame, or 0 when there are no
    /// vertices; e.g. an extreme vertex of (-40, 3, 10) gives 40.
    /// </summary>
    private float CheckVertexFormat()
    {
        float maxvalue = 0;
        for(int i=0;i<m_Frames.KeyFrames.Length;i++)
        {
            Vector3[] vertexes = m_Frames.KeyFrames[i].vertices;
            foreach(Vector3 v in vertexes)
            {
                var x = Mathf.Abs(v.x);
                var y = Mathf.Abs(v.y);
                var z = Mathf.Abs(v.z);
                if(x>maxvalue)
                {
                    maxvalue = x;
                }
                if (y > maxvalue)
                {
                    maxvalue = y;
                }
                if (z > maxvalue)
                {
                    maxvalue = z;
                }
            }
        }
        return maxvalue;
    }
    public void Serialize(Stream out_stream,bool compress)
    {
		// With no frames nothing is written, not even the version byte.
		if (null == m_Frames || m_Frames.KeyFrames.Length < 1)
		{
			return;
		}
        // Disposing a BinaryWriter built this way also closes out_stream.
        using (BinaryWriter writer = MemoryManage.Create<BinaryWriter>(new BinaryWriter(out_stream)))
        {
            Mesh mesh0 = m_Frames.KeyFrames[0];
            float mulvalue = 1;
            // Deserialize reads the scale float only when this version is 2 or higher.
            writer.Write((byte)2);
            VertexFormat format;
            if(compress)
            {
                format = VertexFormat.Short;
                float maxvalue = CheckVertexFormat();
                // Short storage keeps coordinate*1000, so coordinates must stay within about
                // ±32.767; dividing by max/32 maps the largest to 32. For example, a max of 80
                // gives mulvalue 2.5, and 80/2.5*1000 = 32000.
                if(maxvalue>32f)
                {
                    mulvalue = maxvalue / 32f;
                }
            }
            else
            {
                format = VertexFormat.Float;
            }
            writer.Write((byte)format);
            // In Float format mulvalue stays 1, so the float loop's division leaves values
            // unchanged.
            writer.Write(mulvalue);
            Debug.Log($"导出模型，顶点格式{(format == VertexFormat.Float ? "浮点" : "短整")}");
            //vertexes
            writer.Write(mesh0.vertexCount);

            //uv
            Vector2[] uvs = mesh0.uv;
            // No UV count is written, because the reader takes vertexCount UVs, so mesh0 needs one
            // UV per vertex.
            foreach (Vector2 uv in uvs)
            {
                writer.Write(uv.x);
                writer.Write(uv.y);
            }

            //triangles
            int[] triangles = mesh0.triangles;
            writer.Write(triangles.Length);
            for (int i=0;i<triangles.Length;i++)
            {
                // Indices are stored as 16 bits and read back with ReadUInt16, so they must stay
                // below 65536 to round-trip.
                writer.Write((ushort)triangles[i]);
            }
            // Only frame 0's UVs and triangles are stored, so every frame must have the same
            // vertex count and order.
            writer.Write(m_Frames.KeyFrames.Length);
            if(format == VertexFormat.Float)
            {
                for (int i = 0; i < m_Frames.KeyFrames.Length; i++)
                {
                    Vector3[] vertexes = m_Frames.KeyFrames[i].vertices;
                    foreach (Vector3 v in vertexes)
                    {
                        writer.Write(v.x / mulvalue);
                        writer.Write(v.y / mulvalue);
                        writer.Write(v.z / mulvalue);
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_Frames.KeyFrames.Length; i++)
                {
                    Vector3[] vertexes = m_Frames.KeyFrames[i].vertices;
                    foreach (Vector3 v in vertexes)
                    {
                        // The cast truncates toward zero; e.g. 1.2345 with mulvalue 1 becomes 1234
                        // and reads back as 1.234.
                        writer.Write((short)(v.x/mulvalue*1000));
                        writer.Write((short)(v.y / mulvalue * 1000));
                        writer.Write((short)(v.z / mulvalue * 1000));
                    }
                }
            }
            

            //动画数据
            writer.Write(m_ClipsIndexByName.Count);
            // Each clip is stored as a length-prefixed name, the delay float, an int count and int
            // frame indices.
            foreach (KeyValuePair<string, MFAClip> clipPair in m_ClipsIndexByName)
            {
                MFAClip clip = clipPair.Value;
                writer.Write(clipPair.Key);
                writer.Write(clip.frameDelay);

                writer.Write(clip.KeyFrameIndexs.Length);
                for (int i = 0; i < clip.KeyFrameIndexs.Length; i++)
                {
                    writer.Write(clip.KeyFrameIndexs[i]);
                }
            }
            writer.Close();
        }
    }

    /// <summary>
    /// Writes version, scale, vertex count, frame 0 bounds, UVs, triangles, frame count and clips
    /// to the stream without a format byte, then returns a texture holding every frame's positions.
    /// Disposing the writer closes out_InfoStream.
    /// </summary>
    public Texture2D BakingToTexture(Stream out_InfoStream)
    {
        // Throws when there are no frames, unlike Serialize, which returns early.
        Mesh mesh0 = m_Frames.KeyFrames[0];
        float mulvalue = 1;
        using (BinaryWriter writer = MemoryManage.Create<BinaryWriter>(new BinaryWriter(out_InfoStream)))
        {
            writer.Write((byte)2);
            // The texture always stores shorts, so the scale is always applied here.
            float maxvalue = CheckVertexFormat();
            if (maxvalue > 32f)
            {
                mulvalue = maxvalue / 32f;
            }
            writer.Write(mulvalue);

            //vertexes
            int vertexCount=mesh0.vertexCount;
            // Counts are narrowed here: vertex, triangle, frame and clip-frame counts to short,
            // and the clip count to byte (at most 255).
            writer.Write((short)vertexCount);

            Mesh bounceMesh = m_Frames.KeyFrames[0];
            // Recomputes bounds on frame 0 itself, so the bounds written always match its current
            // vertices.
            bounceMesh.RecalculateBounds();
            Bounds bound = bounceMesh.bounds;
            Vector3 bouncecenter = bound.center;
            Vector3 bouncesize = bound.size;
            writer.Write(bouncecenter.x);
            writer.Write(bouncecenter.y);
            writer.Write(bouncecenter.z);

            writer.Write(bouncesize.x);
            writer.Write(bouncesize.y);
            writer.Write(bouncesize.z);

            //uv
            Vector2[] uvs = mesh0.uv;
            // Runs over vertexCount, so a UV array shorter than that throws.
            for (int i = 0; i < vertexCount; i++)
            {
                Vector2 uv = uvs[i];
                writer.Write(uv.x);
                writer.Write(uv.y);
            }

            //triangles
            int[] triangles = mesh0.triangles;
            writer.Write((short)triangles.Length);
            for (int i = 0; i < triangles.Length; i++)
            {
                writer.Write((ushort)triangles[i]);
            }
            writer.Write((short)m_Frames.KeyFrames.Length);
            writer.Write((byte)m_ClipsIndexByName.Count);
            foreach (KeyValuePair<string, MFAClip> clipPair in m_ClipsIndexByName)
            {
                MFAClip clip = clipPair.Value;
                writer.Write(clipPair.Key);
                writer.Write(clip.frameDelay);

                writer.Write((short)clip.KeyFrameIndexs.Length);
                for (int i = 0; i < clip.KeyFrameIndexs.Length; i++)
                {
                    writer.Write((short)(clip.KeyFrameIndexs[i]));
                }
            }
        }

        int textureWidth;
        int textureHeight;
        // Each frame takes ceil(vertexCount*1.5) pixels; e.g. 1000 vertices and 10 frames need
        // 15000 pixels.
        int pixelNeed = m_Frames.KeyFrames.Length * (int)Math.Ceiling(mesh0.vertexCount * 1.5f);    //顶点数据
        // The square root is rounded up, then rounded up to a power of two from 64 to 2048.
        // Example: 15000 gives 123, which becomes 128.
        int squareSideLen = (int)Math.Ceiling(Math.Sqrt(pixelNeed));
        // By this point the header has already been written and the stream closed.
        if (squareSideLen > 2048)
        {
            //无法导出
            throw new Exception("烘培纹理过大，无法导出");
        }
        if (squareSideLen <= 64)
        {
            squareSideLen = 64;
        }
        else if (squareSideLen <= 128)
        {
            squareSideLen = 128;
        }
        else if (squareSideLen <= 256)
        {
            squareSideLen = 256;
        }
        else if (squareSideLen <= 512)
        {
            squareSideLen = 512;
        }
        else if (squareSideLen <= 1024)
        {
            squareSideLen = 1024;
        }
        else
        {
            // Sides from 1025 to 2048 still export, but with a warning.
            Debug.LogWarning("烘培纹理过大，需要优化");
            squareSideLen = 2048;
        }
        // When half the square is enough, the height is halved; e.g. 8000 pixels give side 128,
        // and 128*128/2 = 8192 ≥ 8000 yields 128x64, while 15000 pixels need 128x128.
        if ((squareSideLen * squareSideLen / 2) >= pixelNeed)
        {
            textureWidth = squareSideLen;
            textureHeight = squareSideLen / 2;
        }
        else
        {
            textureWidth = squareSideLen;
            textureHeight = squareSideLen;
        }
        int positionDataWidth =(int)Math.Ceiling(mesh0.vertexCount*1.5f);
        var result = new Texture2D(textureWidth, textureHeight, TextureFormat.ARGB32, false);
        // Point filtering and clamping make sampling return single exact texels, with no blending
        // of neighbouring values and no wrapping across the edges.
        result.filterMode = FilterMode.Point;
        result.wrapMode = TextureWrapMode.Clamp;

        TextureWriter writer2 = new TextureWriter(result);

        //开始写入顶点
        for (int i = 0; i < m_Frames.KeyFrames.Length; i++)
        {
            Vector3[] vertexes = m_Frames.KeyFrames[i].vertices;
            // Called before each frame's positions, including the first frame.
            writer2.Align();//每一帧做末尾对齐
            foreach (Vector3 v in vertexes)
            {
                writer2.Write((short)(v.x / mulvalue * 1000));
                writer2.Write((short)(v.y / mulvalue * 1000));
                writer2.Write((short)(v.z / mulvalue * 1000));
            }
        }

        writer2.Flush();
        // Apply uploads the pixel data to the GPU, so it runs after the writer's Flush.
        result.Apply();
        return result;
    }
    /// <summary>
    /// 反序列化
    /// </summary>
    /// <param name="in_stream"></param>
    /// <param name="needNormals">是否需要法线信息</param>
    public void Deserialize(Stream in_stream,bool needNormals)
    {
        // Disposes any previous frames and empties the clip maps first, so the model holds only
        // this stream's data.
        Clear();
        using (BinaryReader reader = MemoryManage.Create<BinaryReader>(new BinaryReader(in_stream)))
        {
            byte version = reader.ReadByte();
            VertexFormat vertexfromat = (VertexFormat)reader.ReadByte();
            // Version 1 streams have no scale float, so positions are used unscaled.
            float mulvalue = version < 2 ? 1 : reader.ReadSingle();
            //vertexes
            int vertexCount = reader.ReadInt32();

            //uv
            Vector2[] uvs = MemoryManage.Create<Vector2[]>(new Vector2[vertexCount]);
            for (int i = 0; i < vertexCount; i++)
            {
                Vector2 uv = MemoryManage.Create<Vector2>(default(Vector2));
                uv.x = reader.ReadSingle();
                uv.y = reader.ReadSingle();
                uvs[i]= uv;
            }

            //triangles
            int trianglesCount = reader.ReadInt32();
            int[] triangles = MemoryManage.Create<int[]>(new int[trianglesCount]);
            for (int i = 0; i < trianglesCount; i++)
            {
                // This matches the 16-bit indices that Serialize writes.
                triangles[i] = reader.ReadUInt16();
            }
            m_Frames = MemoryManage.Create<MFAFrames>(new MFAFrames());
            int frameCount = reader.ReadInt32();
            m_Frames.KeyFrames = MemoryManage.Create<Mesh[]>(new Mesh[frameCount]);
            for (int i = 0; i < frameCount; i++)
            {
                Mesh mesh = MemoryManage.Create<Mesh>(new Mesh());
                Vector3[] vertexes = MemoryManage.Create<Vector3[]>(new Vector3[vertexCount]);
                if (vertexfromat== VertexFormat.Float)
                {
                    for (int j = 0; j < vertexCount; j++)
                    {
                        Vector3 v = MemoryManage.Create<Vector3>(default(Vector3));
                        v.x = reader.ReadSingle() * mulvalue;
                        v.y = reader.ReadSingle() * mulvalue;
                        v.z = reader.ReadSingle() * mulvalue;
                        vertexes[j] = v;
                    }
                }
                else
                {
                    for (int j = 0; j < vertexCount; j++)
                    {
                        Vector3 v = MemoryManage.Create<Vector3>(default(Vector3));
                        // Reverses the export scaling; e.g. a stored 32000 with mulvalue 2.5 gives
                        // 32 * 2.5 = 80.
                        v.x = reader.ReadInt16() / 1000.0f * mulvalue;
                        v.y = reader.ReadInt16() / 1000.0f * mulvalue;
                        v.z = reader.ReadInt16() / 1000.0f * mulvalue;
                        vertexes[j] = v;
                    }
                }

                // Vertices are assigned before triangles because Unity checks triangle indices
                // against the mesh's current vertex count.
                mesh.vertices = vertexes;
                mesh.uv = uvs;
                mesh.triangles = triangles;

                mesh.RecalculateBounds();
                // Normals are computed only on request; bounds are computed for every frame.
                if(needNormals)
                {
                    mesh.RecalculateNormals();
                }

                m_Frames.KeyFrames[i] = mesh;
            }

            //动画数据
            int clipCount=reader.ReadInt32();
            m_ClipsIndexByName.Clear();
            m_ClipsIndexByHashName.Clear();
            for (int i=0;i<clipCount;i++)
            {
                MFAClip clip = MemoryManage.Create<MFAClip>(new MFAClip());
                clip.clipName = reader.ReadString();
                clip.frameDelay = reader.ReadSingle();
                int clipFrameCount=reader.ReadInt32();
                clip.KeyFrameIndexs =MemoryManage.Create<int[]>(new int[clipFrameCount]);
                for (int j=0;j< clipFrameCount;j++)
                {
                    clip.KeyFrameIndexs[j] = reader.ReadInt32();
                }
                m_ClipsIndexByName.Add(clip.clipName, clip);
                // A duplicate name, or two names with the same hash, throws here with earlier
                // clips already added.
                m_ClipsIndexByHashName.Add(clip.clipName.GetHashCode(), clip);
            }

            reader.Close();
            // Picks the default clip only once both maps are filled.
            UpdateDefaultHashClipName();
        }
    }

    /// <summary>
    /// Sets the default to the first key the hash map's enumerator yields, or -1 when it is empty;
    /// call it again after changing the clip maps directly.
    /// </summary>
    public void UpdateDefaultHashClipName()
    {
        if (m_ClipsIndexByHashName.Count > 0)
        {
            Dictionary<int, MFAClip>.Enumerator enumerator = m_ClipsIndexByHashName.GetEnumerator();
            enumerator.MoveNext();
            m_DefaultHashClipName = enumerator.Current.Key;
        }
        else
        {
            m_DefaultHashClipName = -1;
        }
    }

    /// <summary>
    /// Only clears, so the model can load again after disposal.
    /// </summary>
    public void Dispose()
    {
        Clear();
    }
    public void Clear()
    {
        // Frames are disposed before their reference is dropped; clip maps are kept and only
        // emptied.
        if (null != m_Frames)
        {
            m_Frames.Dispose();
            m_Frames = null;
        }
        m_ClipsIndexByName.Clear();
        m_ClipsIndexByHashName.Clear();
        m_DefaultHashClipName = -1;
    }
}
