/*
 * Draws all registered YQ2BathQuad quads with one material in a single immediate-mode GL triangle
 * batch after the camera renders. RegShadow and UnRegShadow only queue changes. OnPostRender
 * applies the queued changes to the shadows set before drawing, so the set changes only at that
 * point. mQuadType picks one of three ways to turn each quad's position, width and height into two
 * textured triangles.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("QK/YQ2/BatchRender")]
public class YQ2BatchRender : MonoBehaviour
{
    public Material material;

    /// <summary>
    /// Shadow lies flat at height 0.01, Horizontal lies flat at the quad's own height, and Vertical
    /// stands upright and follows rotation.
    /// </summary>
    public enum QuadType
    {
        Shadow,
        Vertical,
        Horizontal
    }

    public QuadType mQuadType;

    /// <summary>
    /// Pending removals and additions; RegShadow and UnRegShadow keep a quad in at most one of the
    /// two.
    /// </summary>
    private HashSet<YQ2BathQuad> needRemove = MemoryManage.Create<HashSet<YQ2BathQuad>>(new HashSet<YQ2BathQuad>());
    private HashSet<YQ2BathQuad> needAdd = MemoryManage.Create<HashSet<YQ2BathQuad>>(new HashSet<YQ2BathQuad>());
    /// <summary>
    /// Quads that are actually drawn; only OnPostRender changes this set.
    /// </summary>
    private HashSet<YQ2BathQuad> shadows = MemoryManage.Create<HashSet<YQ2BathQuad>>(new HashSet<YQ2BathQuad>());

    void OnPostRender()
    {
        // Without a material nothing is drawn, and pending registrations stay queued until a later
        // frame has one.
        if (material == null)
        {
            return;
        }

        if (needRemove.Count > 0)
        {
            foreach (var remove in needRemove)
            {
                if (shadows.Contains(remove))
                {
                    shadows.Remove(remove);
                }
            }

            needRemove.Clear();
        }

        if (needAdd.Count > 0)
        {
            foreach (var add in needAdd)
            {
                if (!shadows.Contains(add))
                {
                    shadows.Add(add);
                }
            }

            needAdd.Clear();
        }

        // This object's world rotation, combined only by the Vertical case.
        Quaternion localRotation = gameObject.transform.rotation;
        GL.Color(Color.white);
        // The material pass is set before GL.Begin, and all quads share it and the white vertex
        // color.
        material.SetPass(0);
        GL.Begin(GL.TRIANGLES);
        Vector3 m0 = MemoryManage.Create<Vector3>(new Vector3());
        Vector3 m1 = MemoryManage.Create<Vector3>(new Vector3());
        Vector3 m2 = MemoryManage.Create<Vector3>(new Vector3());
        Vector3 m3 = MemoryManage.Create<Vector3>(new Vector3());

        switch (mQuadType)
        {
            case QuadType.Shadow:
                // Each quad gives two triangles from its corners, with lt_u/lt_v on the top-left
                // and rb_u/rb_v on the bottom-right. For example, a quad at (10, 5, 4) with width
                // 2 and height 1 spans x 9 to 11 and z 3.5 to 4.5 at y 0.01, ignoring its own y.
                foreach (var shadow in shadows)
                {
                    if (!shadow.isVisible)
                    {
                        continue;
                    }

                    Vector3 ShadowPos =
                        shadow.gameObject.transform.position;

                    float gapX = ShadowPos.x;
                    float gapZ = ShadowPos.z;
                    float halfX = shadow.width * 0.5f;
                    float halfZ = shadow.height * 0.5f;
                    float leftX = gapX - halfX, bottomZ = gapZ - halfZ, rightX = gapX + halfX, topZ = gapZ + halfZ;
                    GL.TexCoord2(shadow.lt_u, shadow.rb_v);
                    GL.Vertex3(leftX, 0.01f, bottomZ);
                    GL.TexCoord2(shadow.lt_u, shadow.lt_v);
                    GL.Vertex3(leftX, 0.01f, topZ);
                    GL.TexCoord2(shadow.rb_u, shadow.rb_v);
                    GL.Vertex3(rightX, 0.01f, bottomZ);

                    GL.TexCoord2(shadow.lt_u, shadow.lt_v);
                    GL.Vertex3(leftX, 0.01f, topZ);
                    GL.TexCoord2(shadow.rb_u, shadow.lt_v);
                    GL.Vertex3(rightX, 0.01f, topZ);
                    GL.TexCoord2(shadow.rb_u, shadow.rb_v);
                    GL.Vertex3(rightX, 0.01f, bottomZ);
                }

                break;

            case QuadType.Vertical:
                foreach (var shadow in shadows)
                {
                    if (!shadow.isVisible)
                    {
                        continue;
                    }

                    Vector3 ShadowPos =
                        shadow.gameObject.transform.position;

                    float gapX = ShadowPos.x;
                    float gapY = ShadowPos.y;
                    float gapZ = ShadowPos.z;
                    float halfX = shadow.width * 0.5f;
                    float halfZ = shadow.height * 0.5f;
                    // Corners are built in the quad's local XY plane: m0 bottom-left, m1
                    // bottom-right, m2 top-right, m3 top-left. All three components are reset for
                    // each quad, so the previous quad's values don't carry over.
                    m0.x = -halfX;
                    m0.z = 0;
                    m0.y = -halfZ;
                    m1.x = halfX;
                    m1.z = 0;
                    m1.y = -halfZ;
                    m2.x = halfX;
                    m2.z = 0;
                    m2.y = halfZ;
                    m3.x = -halfX;
                    m3.z = 0;
                    m3.y = halfZ;

                    // The quad's rotation is applied before this object's rotation, then each
                    // corner is offset by the quad's position.
                    Quaternion objQ = shadow.gameObject.transform.rotation * localRotation;

                    m3 = ShadowPos + objQ * m3;
                    m0 = ShadowPos + objQ * m0;
                    m1 = ShadowPos + objQ * m1;
                    m2 = ShadowPos + objQ * m2;
                    GL.TexCoord2(shadow.lt_u, shadow.rb_v);
                    GL.Vertex(m0);
                    GL.TexCoord2(shadow.lt_u, shadow.lt_v);
                    GL.Vertex(m3);
                    GL.TexCoord2(shadow.rb_u, shadow.rb_v);
                    GL.Vertex(m1);

                    GL.TexCoord2(shadow.lt_u, shadow.lt_v);
                    GL.Vertex(m3);
                    GL.TexCoord2(shadow.rb_u, shadow.lt_v);
                    GL.Vertex(m2);
                    GL.TexCoord2(shadow.rb_u, shadow.rb_v);
                    GL.Vertex(m1);
                }

                break;
            case QuadType.Horizontal:
                foreach (var shadow in shadows)
                {
                    if (!shadow.isVisible)
                    {
                        continue;
                    }

                    Vector3 ShadowPos =
                        shadow.gameObject.transform.position;

                    float gapX = ShadowPos.x;
                    float gapY = ShadowPos.y;
                    float gapZ = ShadowPos.z;
                    float halfX = shadow.width * 0.5f;
                    float halfZ = shadow.height * 0.5f;
                    // Same layout as the Shadow case, but at the quad's own y, and rotation is
                    // ignored.
                    float leftX = gapX - halfX, bottomZ = gapZ - halfZ, rightX = gapX + halfX, topZ = gapZ + halfZ;
                    GL.TexCoord2(shadow.lt_u, shadow.rb_v);
                    GL.Vertex3(leftX, gapY, bottomZ);
                    GL.TexCoord2(shadow.lt_u, shadow.lt_v);
                    GL.Vertex3(leftX, gapY, topZ);
                    GL.TexCoord2(shadow.rb_u, shadow.rb_v);
                    GL.Vertex3(rightX, gapY, bottomZ);

                    GL.TexCoord2(shadow.lt_u, shadow.lt_v);
                    GL.Vertex3(leftX, gapY, topZ);
                    GL.TexCoord2(shadow.rb_u, shadow.lt_v);
                    GL.Vertex3(rightX, gapY, topZ);
                    GL.TexCoord2(shadow.rb_u, shadow.rb_v);
                    GL.Vertex3(rightX, gapY, bottomZ);
                }

                break;
        }

        GL.End();
    }

    /// <summary>
    /// Cancels a pending removal of the same quad, so between two frames the last Reg or UnReg call
    /// wins; Reg then UnReg leaves the quad undrawn.
    /// </summary>
    public void RegShadow(YQ2BathQuad shadow)
    {
        if (needRemove.Contains(shadow))
        {
            needRemove.Remove(shadow);
        }

        if (!needAdd.Contains(shadow))
        {
            needAdd.Add(shadow);
        }
    }

    /// <summary>
    /// The mirror of RegShadow: it cancels a pending add and queues the removal.
    /// </summary>
    public void UnRegShadow(YQ2BathQuad shadow)
    {
        if (needAdd.Contains(shadow))
        {
            needAdd.Remove(shadow);
        }

        if (!needRemove.Contains(shadow))
        {
            needRemove.Add(shadow);
        }
    }
}
