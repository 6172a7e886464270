/*
 * Draws a ring outline as a widget. BuildShape samples the circle at fixed angle steps into paired
 * outer and inner vertex lists. OnFill joins each neighbouring pair into a quad textured with the
 * border-trimmed area of one atlas sprite, then closes the ring with a quad from the last sample
 * back to the first. The cached vertices are rebuilt only while m_dirty is set, so callers must
 * call SetDirty after changing width or LineWidth.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class UIRangeCircle : UIWidget
{
    [SerializeField][HideInInspector]
    private UIAtlas mAtlas;

    [SerializeField, HideInInspector]
    string LineSpriteName;

    /// <summary>
    /// Angle step in degrees between samples, giving roughly 36 samples per turn.
    /// </summary>
    const float FaceSpansAngle = 10f;
    public float LineWidth = 2f;

    /// <summary>
    /// Starts true so the first OnFill builds the vertex cache.
    /// </summary>
    bool m_dirty = true;
    List<Vector3> outside_vertexs = MemoryManage.Create<List<Vector3>>(new List<Vector3>());
    List<Vector3> inside_vertexs = MemoryManage.Create<List<Vector3>>(new List<Vector3>());

    /// <summary>
    /// Marks the cached ring stale; the next OnFill rebuilds it from the current width and
    /// LineWidth.
    /// </summary>
    public void SetDirty()
    {
        m_dirty = true;
    }

    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
    {
        BuildShape();

        if (mAtlas == null)
            return;

        Texture tex = mainTexture;
        var width = tex.width;
        var height = tex.height;

        UISpriteData sprite = mAtlas.GetSprite(LineSpriteName);
        if (sprite != null)
        {
            // UVs skip the sprite's borders, and v is flipped from the sprite's top-down y; e.g. x
            // 10, borderLeft 2 on a 256-wide texture gives u0 = 12/256 ≈ 0.047.
            float u0 = (float)(sprite.x + sprite.borderLeft) / (float)width;
            float v0 = 1f - (float)(sprite.y + sprite.borderBottom) / (float)height;
            float u1 = (float)(sprite.x + sprite.width - sprite.borderRight) / (float)width;
            float v1 = 1f - (float)(sprite.y + sprite.height - sprite.borderTop) / (float)height;

            // Quad corners outer i, outer i+1, inner i+1, inner i line up with the uv corners
            // below, so every segment shows the whole trimmed sprite.
            var outside_last = outside_vertexs.Count - 1;
            for (int i = 0; i < outside_last; ++i)
            {
                verts.Add(outside_vertexs[i]);
                verts.Add(outside_vertexs[i + 1]);
                verts.Add(inside_vertexs[i + 1]);
                verts.Add(inside_vertexs[i]);

                uvs.Add(MemoryManage.Create<Vector2>(new Vector2(u0, v0)));
                uvs.Add(MemoryManage.Create<Vector2>(new Vector2(u1, v0)));
                uvs.Add(MemoryManage.Create<Vector2>(new Vector2(u1, v1)));
                uvs.Add(MemoryManage.Create<Vector2>(new Vector2(u0, v1)));

                cols.Add(Color.white);
                cols.Add(Color.white);
                cols.Add(Color.white);
                cols.Add(Color.white);
            }

            // Closing quad from the last sample to sample 0, so the ring has no gap.
            verts.Add(outside_vertexs[outside_last]);
            verts.Add(outside_vertexs[0]);
            verts.Add(inside_vertexs[0]);
            verts.Add(inside_vertexs[outside_last]);

            uvs.Add(MemoryManage.Create<Vector2>(new Vector2(u0, v0)));
            uvs.Add(MemoryManage.Create<Vector2>(new Vector2(u1, v0)));
            uvs.Add(MemoryManage.Create<Vector2>(new Vector2(u1, v1)));
            uvs.Add(MemoryManage.Create<Vector2>(new Vector2(u0, v1)));

            cols.Add(Color.white);
            cols.Add(Color.white);
            cols.Add(Color.white);
            cols.Add(Color.white);
        }
    }

    void BuildShape()
    {
        if (m_dirty == false) return;
        m_dirty = false;

        inside_vertexs.Clear();
        outside_vertexs.Clear();

        // Radii come from width only, height is ignored; width 100 with LineWidth 2 gives 50 and
        // 48, both centred on the origin.
        var radius_out = Math.Max(2.0f, width * 0.5f);
        var radius_inside = Math.Max(1.0f, width * 0.5f - LineWidth);

        float angle_per = FaceSpansAngle * Mathf.Deg2Rad;
        for (float f = 0; f < Mathf.PI * 2; f += angle_per)
        {
            var cos = Mathf.Cos(f);
            var sin = Mathf.Sin(f);

            var x_out = radius_out * cos;
            var y_out = radius_out * sin;

            var x_inside = radius_inside * cos;
            var y_inside = radius_inside * sin;

            inside_vertexs.Add(MemoryManage.Create<Vector3>(new Vector3(x_inside, y_inside, 0)));
            outside_vertexs.Add(MemoryManage.Create<Vector3>(new Vector3(x_out, y_out, 0)));
        }
    }

    /// <summary>
    /// Retrieves the texture of the atlas assigned to this widget.
    /// </summary>
    public override Texture mainTexture
    {
        get
        {
            // Material, shader and texture all read from the atlas and are null when none is
            // assigned.
            return mAtlas == null ? null : mAtlas.spriteMaterial.mainTexture;
        }
    }

    /// <summary>
    /// Material used by the widget.
    /// </summary>
    public override Material material { get { return mAtlas == null ? null : mAtlas.spriteMaterial; } }

    /// <summary>
    /// Get the material's shader.
    /// </summary>

    public override Shader shader
    {
        get
        {
            return mAtlas == null ? null : mAtlas.spriteMaterial.shader;
        }
    }
}
